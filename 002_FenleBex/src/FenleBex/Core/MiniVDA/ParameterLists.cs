/*
 * Static tables of PGN and PID numbers, paired by topic: aftertreatment, totals, trip and cruise
 * control. PGNs are held as uint and PIDs as ushort. Nothing in this class reads or checks them.
 * Because the arrays are public and not readonly, any code can replace or edit an entry, and every
 * reader sees the change.
 */
#nullable enable

/*
 * 
 * We only need a small subset of the PGNs and PIDs that can be queried from the vehicle.
 * This class holds the list of said PGNs / PIDs.
 * 
 */


namespace FenleBex.Core.MiniVDA
{
    /// <summary>
    /// Each topic has one PGN array and one PID array with matching name prefixes. All PID arrays
    /// are in ascending order, but among the PGN arrays only the trip and cruise control lists are
    /// sorted.
    /// </summary>
    public class ParameterLists
    {
        //
        // Aftertreatment values
        //
        public static uint[] AftertreatmentPGNList =
        {
            64927u, 64877u, 64734u, 64923u, 64551u, 64725u, 64828u, 65110u, 64549u, 64800u,
            64501u, 64731u, 64730u, 64729u, 64728u, 64727u, 64726u, 37888u, 64929u, 64869u,
            64802u, 64908u, 64920u, 64585u, 37376u, 61454u, 64948u, 61673u, 64785u, 64784u,
            64946u, 64748u, 61455u, 64947u, 61674u, 64783u, 64782u, 33792u, 64652u, 64651u,
            64562u, 61477u, 61491u, 61475u, 64833u, 64590u, 61693u, 61476u, 64832u, 61691u,
            64699u, 64831u, 64830u, 64709u, 64829u, 64878u, 64701u, 64891u, 64697u, 64838u,
            64889u, 64794u, 64926u, 64876u, 64733u, 64822u, 64550u, 64565u, 64819u, 64821u,
            64548u, 64799u, 64500u, 38144u, 64928u, 64836u, 64801u, 64907u, 64584u, 64921u,
            61456u, 64945u, 64781u, 64780u, 61675u, 64943u, 64747u, 61457u, 64944u, 64779u,
            64778u, 61676u, 61480u, 61492u, 61478u, 64827u, 64589u, 61694u, 61479u, 64826u,
            61692u, 64698u, 64825u, 64824u, 64708u, 64820u, 64823u, 64700u, 64890u, 64696u,
            64837u, 64888u, 64749u, 64798u, 64797u, 64660u, 33024u, 64561u, 64488u, 57344u,
            34048u, 64796u, 64761u, 64795u, 64760u, 64892u, 64736u, 64716u, 61443u, 65247u,
            64720u, 64866u, 65270u, 64976u, 64479u, 64719u, 64599u, 64598u, 64588u, 64560u,
            64487u, 64586u, 64514u,
        };

        /// <summary>
        /// Aftertreatment PIDs are mostly consecutive runs from 318 upward. No PID appears in more
        /// than one list, unlike the PGN lists, which overlap.
        /// </summary>
        public static ushort[] AftertreatmentPIDList =
        {
            81, 203, 318, 319, 320, 321, 322, 323, 324, 325, 326, 327, 328, 329, 330, 331, 332, 333, 334, 335, 336, 337, 338,
            339, 340, 341, 342, 343, 344, 345, 346, 347, 348, 349, 350, 351, 352, 353, 354, 355, 356, 357, 358, 359, 360, 361,
            370, 371, 373, 374, 375, 376, 377, 378, 380, 381, 382, 383, 386, 387, 388, 389, 390, 391, 392, 393, 394, 395, 396,
        };

        //
        // Totals values
        //
        public static uint[] TotalsDataPGNList =
        {
            61461u, 64529u, 64395u, 64396u, 64397u, 64398u, 64399u, 64536u, 64537u, 64777u, 64909u, 64910u, 64911u, 65005u,
            65015u, 65016u, 65018u, 65028u, 65029u, 65101u, 65199u, 65208u, 65217u, 65244u, 65248u, 65253u, 65255u, 65257u,
            65258u, 65263u, 65266u, 65276u,
        };

        /// <summary>
        /// The totals and trip PGN lists share several values, such as 64395 through 64399, 64777
        /// and 65257, so a caller that merges both sets gets repeats unless it removes duplicates.
        /// </summary>
        public static ushort[] TotalsDataPIDList =
        {
            96, 111, 180, 208, 229, 230, 235, 236, 245, 246, 247, 248, 249, 250,
        };

        //
        // Trip values
        //
        public static uint[] TripDataPGNList =
        {
            61699u, 64394u, 64395u, 64396u, 64397u, 64398u, 64399u, 64435u, 64437u, 64701u, 64777u, 64888u, 64889u, 64956u,
            65199u, 65200u, 65202u, 65203u, 65204u, 65205u, 65206u, 65207u, 65208u, 65209u, 65210u, 65211u, 65212u, 65217u,
            65248u, 65257u,
        };

        /// <summary>
        /// Trip PGNs also overlap the aftertreatment list at 64701, 64888 and 64889.
        /// </summary>
        public static ushort[] TripDataPIDList =
        {
            182, 231, 244, 436,
        };

        /// <summary>
        /// Cruise control shares PGN 65206 with the trip list.
        /// </summary>
        public static uint[] CruiseControlPGNList =
        {
            2560u, 61651u, 64499u, 64555u, 64732u, 65105u, 65135u, 65206u, 65261u, 65265u,
        };

        public static ushort[] CruiseControlPIDList =
        {
            41, 85, 86, 87, 88,            
        };
    }
}
