using static FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass;

namespace FenleBex.Core.Models.Fault
{
    /// <summary>
    /// Fault reported under the J1939 standard. Unlike J1587Fault, the ECM code and name are set
    /// directly here rather than derived from a bus address, and the fault is identified by DTC.
    /// </summary>
    public class CMMNSFault : IFault
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 计数
        /// </summary>
        public uint Count { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 描述信息
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// SAE 标准，这里固定返回 SAEStandard.J1939
        /// </summary>
        public SAEStandard Standard { get => SAEStandard.J1939; }

        /// <summary>
        /// 电子控制模块代码
        /// </summary>
        public byte ECMCode { get; set; }
        /// <summary>
        /// Diagnostic trouble code of this fault.
        /// </summary>
        public int DTC { get; set; }

        /// <summary>
        /// 电子控制模块名称
        /// </summary>
        public string ECMName { get; set ; }
    }
}
