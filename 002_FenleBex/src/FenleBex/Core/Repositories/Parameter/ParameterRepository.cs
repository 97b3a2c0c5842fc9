/*
 * Reads the engine and PID parameter dictionaries held by the injected BLE service and turns their
 * entries into exported IParameter objects, J1939 entries as J1939Parameter and J1587 entries as
 * J1587Parameter. Each public query takes either a category array from ParameterCategories or
 * every entry. It passes these through a private filter that drops entries whose
 * EnglishValueString equals DefaultValue, then maps the rest with one of the two static
 * converters. Combined results hold J1939 entries first, then J1587 entries, copied into a new
 * list when the method runs.
 */
using System.Collections.Generic;
using System.Linq;
using FenleBex.Core.Models.Parameter;
using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.Brideren.ParametersNameSpace;
using static FenleBex.Core.Brideren.ParametersNameSpace.ParametersClass;

namespace FenleBex.Core.Repositories.Parameter
{
    /// <inheritdoc cref="IParameterRepository" />
    public class ParameterRepository : IParameterRepository
    {
        /// <summary>
        /// Every query reads ParametersClass through this service at call time, so results reflect
        /// whatever values the service holds at that moment.
        /// </summary>
        private IBleService _bleService;

        public ParameterRepository(IBleService bleService)
        {
            _bleService = bleService;
        }

        public IEnumerable<IParameter> GetTotalTripParameters()
        {
            var parameterList = new List<IParameter>();
            // AddRange enumerates the deferred query now, so the returned list keeps these entries
            // even if the service's dictionaries change later.
            parameterList.AddRange(GetJ1939Parameters(ParameterCategories.TripDataPGNList));
            parameterList.AddRange(GetJ1587Parameters(ParameterCategories.TripDataPIDList));

            return parameterList;
        }

        public IEnumerable<IParameter> GetTotalVehicleParameters()
        {
            var parameterList = new List<IParameter>();
            parameterList.AddRange(GetJ1939Parameters(ParameterCategories.TotalsDataPGNList));
            parameterList.AddRange(GetJ1587Parameters(ParameterCategories.TotalsDataPIDList));
            return parameterList;
        }

        public IEnumerable<IParameter> GetAll()
        {
            var parameterList = new List<IParameter>();
            // No PGN or PID array narrows this selection; only entries still equal to DefaultValue
            // are left out.
            parameterList.AddRange(ExportJ1939Params());
            parameterList.AddRange(ExportJ1587Params());
            return parameterList;
        }

        public IEnumerable<IParameter> GetJ1939Parameters()
        {
            var parameterList = new List<IParameter>();
            parameterList.AddRange(ExportJ1939Params());
            return parameterList;
        }

        public IEnumerable<IParameter> GetJ1587Parameters()
        {
            var parameterList = new List<IParameter>();
            parameterList.AddRange(ExportJ1587Params());
            return parameterList;
        }

        public IEnumerable<IParameter> GetAftertreatmentParameters()
        {
            var parameterList = new List<IParameter>();
            parameterList.AddRange(GetJ1939Parameters(ParameterCategories.AftertreatmentPGNList));
            parameterList.AddRange(GetJ1587Parameters(ParameterCategories.AftertreatmentPIDList));

            return parameterList;
        }

        /// <summary>
        /// Matches on both PGN and SPN and, unlike the other queries, does not skip entries equal
        /// to DefaultValue. FirstOrDefault yields null when nothing matches, and the first match in
        /// dictionary enumeration order wins when several do.
        /// </summary>
        public IParameter GetJ1939ParameterByPGNSPN(uint PGN, uint SPN) =>
            _bleService.ParametersClass.EngineParameters.Values
                .Where(p => p.J1939Metadata.PGN == PGN && p.J1939Metadata.SPN == SPN)
                .Select(ToJ1939ExportParam).FirstOrDefault();

        /// <summary>
        /// Returns a deferred query that keeps an entry when its PGN appears in paramList. Because
        /// the filter walks the dictionary rather than the array, a PGN listed twice still yields
        /// each entry once.
        /// </summary>
        private IEnumerable<IParameter> GetJ1939Parameters(uint[] paramList)
        {
            return _bleService.ParametersClass.EngineParameters.Values
                .Where(p => paramList.Contains(p.J1939Metadata.PGN) && p.EnglishValueString != DefaultValue)
                .Select(ToJ1939ExportParam);
        }

        /// <summary>
        /// Same selection as the J1939 overload, keyed on PID with a ushort array; the array
        /// element type decides which private overload a caller reaches.
        /// </summary>
        private IEnumerable<IParameter> GetJ1587Parameters(ushort[] paramList)
        {
            return _bleService.ParametersClass.PidParameters.Values
                .Where(p => paramList.Contains(p.J1587Metadata.PID) && p.EnglishValueString != DefaultValue)
                .Select(ToJ1587ExportParam);
        }

        private IEnumerable<IParameter> ExportJ1939Params()
        {
            return _bleService.ParametersClass.EngineParameters.Values.Where(p => p.EnglishValueString != DefaultValue)
                .Select(ToJ1939ExportParam);
        }

        private IEnumerable<IParameter> ExportJ1587Params()
        {
            return _bleService.ParametersClass.PidParameters.Values.Where(p => p.EnglishValueString != DefaultValue)
                .Select(ToJ1587ExportParam);
        }

        /// <summary>
        /// Takes SRC, PGN and SPN from J1939Metadata and the names, descriptions and metric,
        /// English and binary values from the parameter itself.
        /// </summary>
        private static IParameter ToJ1939ExportParam(EngineParameter j1939Param)
        {
            return new J1939Parameter
            {
                SRC = j1939Param.J1939Metadata.SRC,
                SRCName = j1939Param.SRCName,
                PGN = j1939Param.J1939Metadata.PGN,
                PGNAcronym = j1939Param.PGNAcronym,
                PGNLabel = j1939Param.PGNLabel,
                PGNDescription = j1939Param.PGNDescription,
                SPN = j1939Param.J1939Metadata.SPN,
                SPNName = j1939Param.SPNName,
                SPNDescription = j1939Param.PGNDescription,
                MetricValue = j1939Param.MetricValue,
                MetricUnit = j1939Param.MetricUnit,
                MetricValueString = j1939Param.MetricValueString,
                EnglishValue = j1939Param.EnglishValue,
                EnglishUnit = j1939Param.EnglishUnit,
                EnglishValueString = j1939Param.EnglishValueString,
                BinaryValue = j1939Param.BinaryValue
            };
        }

        /// <summary>
        /// Takes MID, PID and SID from J1587Metadata and the names, descriptions and metric,
        /// English and binary values from the source entry.
        /// </summary>
        private static IParameter ToJ1587ExportParam(PidParameter j1587Param)
        {
            return new J1587Parameter()
            {
                MID = j1587Param.J1587Metadata.MID,
                MIDName = j1587Param.MIDName,
                PID = j1587Param.J1587Metadata.PID,
                PIDName = j1587Param.PIDName,
                PIDDescription = j1587Param.PIDDescription,
                SID = j1587Param.J1587Metadata.SID,
                SIDDescription = j1587Param.SIDDescription,
                MetricValue = j1587Param.MetricValue,
                MetricUnit = j1587Param.MetricUnit,
                MetricValueString = j1587Param.MetricValueString,
                EnglishValue = j1587Param.EnglishValue,
                EnglishUnit = j1587Param.EnglishUnit,
                EnglishValueString = j1587Param.EnglishValueString,
                BinaryValue = j1587Param.BinaryValue
            };
        }
    }
}
