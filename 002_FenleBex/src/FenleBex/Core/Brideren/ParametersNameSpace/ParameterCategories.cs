namespace FenleBex.Core.Brideren.ParametersNameSpace
{
    /// <summary>
    /// Lookup sets that assign a parameter number to a display category.
    /// </summary>
    public static class ParameterCategories
    {
        //
        //  This array / list defines the aftertreatment J1939 Parameters
        public static readonly uint[] AftertreatmentPGNList = new uint[] {64927, 64877, 64734, 64923, 64551, 64725, 64828, 65110, 64549, 64800, 64501, 64731, 64730, 64729, 64728, 64727, 64726, 37888, 64929, 64869, 64802, 64908, 64920, 64585, 37376, 61454, 64948, 61673, 64785, 64784, 64946, 64748, 61455, 64947, 61674, 64783, 64782, 33792, 64652, 64651, 64562, 61477, 61491, 61475, 64833, 64590, 61693, 61476, 64832, 61691, 64699, 64831, 64830, 64709, 64829, 64878, 64701, 64891, 64697, 64838, 64889, 64794, 64926, 64876, 64733, 64822, 64550, 64565, 64819, 64821, 64548, 64799, 64500, 38144, 64928, 64836, 64801, 64907, 64584, 64921, 61456, 64945, 64781, 64780, 61675, 64943, 64747, 61457, 64944, 64779, 64778, 61676, 61480, 61492, 61478, 64827, 64589, 61694, 61479, 64826, 61692, 64698, 64825, 64824, 64708, 64820, 64823, 64700, 64890, 64696, 64837, 64888, 64749, 64798, 64797, 64660, 33024, 64561, 64488, 57344, 34048, 64796, 64761, 64795, 64760, 64892, 64736, 64716, 61443, 65247, 64720, 64866, 65270, 64976, 64479, 64719, 64599, 64598, 64588, 64560, 64487, 64586, 64514 };
        //
        // This array / list defines the aftertreatment J1939 SPN that makes up part of the Aftertreatment parameter group set
        //  The list is embedded in the Aftertreatment Diesel Particulate Filter Control 1, PGN 65110, SPN 3699
        //
        //  The SPNs were dynamically assigned but since it is not feasible to define all of the DM1 SPNs (there are thousands of them)
        //  then there is a single indicator SPN to specifiy this parameter exists.   Searching for individual SPNs should not really
        // be conducted so the ability to determine it exists works adquately.   If needed later the assigned SPNs are listed in the
        // structure.
        //
        public static readonly ushort[] AftertreatmentPIDList = new ushort[] { 81, 203, 318, 319, 320, 321, 322, 323, 324, 325, 326, 327, 328, 329, 330, 331, 332, 333, 334, 335, 336, 337, 338, 339, 340, 341, 342, 343, 344, 345, 346, 347, 348, 349, 350, 351, 352, 353, 354, 355, 356, 357, 358, 359, 360, 361, 370, 371, 373, 374, 375, 376, 377, 378, 380, 381, 382, 383, 386, 387, 388, 389, 390, 391, 392, 393, 394, 395, 396 }; // Special DM1 Parameter indicates automatically dynamically assigned SPNs exist
        //
        //  This array / list defines the Totals Data J1587 Parameters
        public static readonly uint[] TotalsDataPGNList = new uint[] {61461, 64529, 64395, 64396, 64397, 64398, 64399, 64536, 64537, 64777, 64909, 64910, 64911, 65005, 65015, 65016, 65018, 65028, 65029, 65101, 65199, 65208, 65217, 65244, 65248, 65253, 65255, 65257, 65258, 65263, 65266, 65276 };
        //
        // This array / list defines the Totals Data J1587 PID that makes up part of the Totals Data 
        public static readonly ushort[] TotalsDataPIDList = new ushort[] { 96, 111, 180, 208, 229, 230, 235, 236, 245, 246, 247, 248, 249, 250 };
        //
        //  This array / list defines the Trip Data J1587 Parameters
        public static readonly uint[] TripDataPGNList = new uint[] {61699, 64394, 64395, 64396, 64397, 64398, 64399, 64435, 64437, 64701, 64777, 64888, 64889, 64956, 65199, 65200, 65202, 65203, 65204, 65205, 65206, 65207, 65208, 65209, 65210, 65211, 65212, 65217, 65248, 65257 };
        //
        // This array / list defines the Trip Data J1587 PID that makes up part of the Trip Data 
        public static readonly ushort[] TripDataPIDList = new ushort[] { 182, 231, 244, 436 };
        //
        //  This array / list defines the Cruise Code J1587 Parameters
        public static readonly uint[] CruiseControlPGNList = new uint[] { 2560, 61651, 64499, 64555, 64732, 65105, 65135, 65206, 65261, 65265 };
        //
        // This array / list defines the Cruise Control J1587 PID that makes up part of the Cruise Control parameter group set
        public static readonly ushort[] CruiseControlPIDList = new ushort[] { 41, 85, 86, 87, 88 };
    };
}
