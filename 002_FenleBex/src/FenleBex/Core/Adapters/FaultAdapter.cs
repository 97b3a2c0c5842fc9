/*
 * Turns fault records from several diagnostic standards into display adapters. Create checks the
 * fault's runtime type and passes it to the matching CreateAdapter overload. That overload fills
 * the header, icon, title, subtitle and ECM name, and keeps the fault itself as Source. The header
 * is a fixed icon class string for each standard, and it also serves as the grouping key.
 * GroupSortOrder ranks a header by its place in HeaderOrder, so grouped fault lists come out in a
 * fixed order of standards.
 */
using System;
using System.Collections.Generic;
using FenleBex.Core.Models.Fault;

namespace FenleBex.Core.Adapters
{
    public class FaultAdapter : BaseAdapter<IFault>
    {
        public String ECMName {get; set;}
        /// <summary>
        /// All faults of one standard share that standard's header string, so grouping adapters by
        /// Header groups them by standard.
        /// </summary>
        private static readonly string J1939Header = "fas fa-car";
        private static readonly string J1587Header = "fas fa-truck";
        private static readonly string J2012Header = "fas fa-motorcycle";
        private static readonly string UDSHeader = "fas fa-tractor";
        private static readonly string WWHHeader = "fas fa-cogs";
        private static readonly string OBDIIHeader = "fas fa-sim-card";
        private static readonly string CMMNSHeader = "fas fa-ship";
        /// <summary>
        /// The order in which groups are displayed: CMMNS first, then J1939, J2012, J1587, UDS,
        /// OBDII and WWH. GroupSortOrder returns a header's index in this list.
        /// </summary>
        private static readonly List<string> HeaderOrder = new List<string> {CMMNSHeader, J1939Header, J2012Header, J1587Header, UDSHeader, OBDIIHeader, WWHHeader};
        
        /// <summary>
        /// Matching is by runtime type, so a fault of any other class yields null, and so does a
        /// null fault, because type patterns never match null. Callers must handle a null adapter.
        /// </summary>
        public static FaultAdapter Create(IFault fault) {
            switch(fault) {
                case J1939Fault f:
                    return CreateAdapter(fault as J1939Fault);
                case J1587Fault f:
                    return CreateAdapter(fault as J1587Fault);
                case J2012Fault f:
                    return CreateAdapter(fault as J2012Fault);
                case UDSFault f:
                    return CreateAdapter(fault as UDSFault);
                case WWHFault f:
                    return CreateAdapter(fault as WWHFault);
                case OBDIIFault f:
                    return CreateAdapter(fault as OBDIIFault);
                case CMMNSFault f:
                    return CreateAdapter(fault as CMMNSFault);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Every J1939 fault shows the same icon. The subtitle pairs SPN and FMI; for example, SPN
        /// 100 with FMI 1 gives "SPN:  100   FMI:  1".
        /// </summary>
        private static FaultAdapter CreateAdapter(J1939Fault fault) => new FaultAdapter {
            Header = FaultAdapter.J1939Header,
            ECMName = fault.ECMName,
            Icon = string.Format("far fa-times-circle", fault.DMType),
            Title = fault.Description,
            Subtitle = $"SPN:  {fault.SPN}   FMI:  {fault.FMI}",
            Source = fault
        };

        /// <summary>
        /// The icon name comes from the lowercased status text, so status "Active" gives "far
        /// fa-active". The subtitle uses the fault's Type as its label.
        /// </summary>
        private static FaultAdapter CreateAdapter(J1587Fault fault) => new FaultAdapter {
            Header = FaultAdapter.J1587Header,
            ECMName = fault.ECMName,
            Icon = $"far fa-{fault.Status}".ToLower(),
            Title = fault.Description,
            Subtitle = $"{fault.Type}:  {fault.Code}  FMI:  {fault.FMI}",
            Source = fault
        };

        private static FaultAdapter CreateAdapter(J2012Fault fault) => new FaultAdapter {
            Header = FaultAdapter.J2012Header,
            ECMName = fault.ECMName,
            Icon = $"far fa-{fault.Status}".ToLower(),
            Title = fault.Description,
            Subtitle = "DTC:  " + fault.DTCCode,
            Source = fault
        };

        /// <summary>
        /// UDS faults use a fixed icon rather than one based on status, and the subtitle joins DTC
        /// and FTB.
        /// </summary>
        private static FaultAdapter CreateAdapter(UDSFault fault) => new FaultAdapter {
            Header = FaultAdapter.UDSHeader,
            ECMName = fault.ECMName,
            Icon = $"far fa-times-circle",
            Title = fault.Description,
            Subtitle = "DTC:  " + fault.DTC + "  FTB:  " + fault.FTB,
            Source = fault
        };

        private static FaultAdapter CreateAdapter(WWHFault fault) => new FaultAdapter {
            Header = FaultAdapter.WWHHeader,
            ECMName = fault.ECMName,
            Icon = $"far fa-{fault.Status}".ToLower(),
            Title = fault.Description,
            Subtitle = $"DTC:  {fault.DTC}  FTB:  {fault.FTB}",
            Source = fault
        };

        /// <summary>
        /// OBDII faults take their icon from the fault's Type instead of a Status.
        /// </summary>
        private static FaultAdapter CreateAdapter(OBDIIFault fault) => new FaultAdapter {
            Header = FaultAdapter.OBDIIHeader,
            ECMName = fault.ECMName,
            Icon = $"far fa-{fault.Type}".ToLower(),
            Title = fault.Description,
            Subtitle = "DTC:  " + fault.DTC,
            Source = fault
        };

        /// <summary>
        /// Status must not be null, because Equals is called on it. The match is case-sensitive, so
        /// only "Active" becomes "far fa-eye"; for example, "Pending" gives "far fa-pending".
        /// </summary>
        private static FaultAdapter CreateAdapter(CMMNSFault fault) {
            string icon = (fault.Status.Equals("Active")) ? "eye" : fault.Status;
            return new FaultAdapter {
                Header = FaultAdapter.CMMNSHeader,
                ECMName = fault.ECMName,
                Icon = $"far fa-{icon}".ToLower(),
                Title = fault.Description,
                Subtitle = $"DTC:  {fault.DTC}",
                Source = fault
            };
        }

        /// <summary>
        /// List.IndexOf returns -1 for a header that is not in HeaderOrder, so in an ascending sort
        /// unknown headers come before all known groups. For example, the J1939 header gives 1.
        /// </summary>
        public static int GroupSortOrder(string header) => HeaderOrder.IndexOf(header);
        /// <summary>
        /// Ranks any adapter, including a group adapter, by its Header.
        /// </summary>
        public static int GroupSortOrder(IBaseAdapter adapter) => GroupSortOrder(adapter.Header);
    }
}
