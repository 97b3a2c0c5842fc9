using static FenleBex.Core.Brideren.FaultsNameSpace.FaultsClass;

namespace FenleBex.Core.Models.Fault
{
    /// <summary>
    /// Fault read from a J1587 module. ECMCode and ECMName always mirror MID and MIDName, so
    /// setting MID is what changes the module the fault is grouped under. Code with Description
    /// together with FMI with FMIDescription give the fault and how it failed.
    /// </summary>
    public class J1587Fault : IFault
    {
        /// <summary>
        /// MID
        /// </summary>
        public byte MID { get; set; }

        /// <summary>
        /// MID 名称
        /// </summary>
        public string MIDName { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 计数
        /// </summary>
        public uint Count { get; set; }

        /// <summary>
        /// 激活状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 错误码描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// FMI
        /// </summary>
        public byte FMI { get; set; }

        /// <summary>
        /// FMI 描述信息
        /// </summary>
        public string FMIDescription { get; set; }

        /// <summary>
        /// SAE 标准，这里固定返回 SAEStandard.J1587
        /// </summary>
        public SAEStandard Standard { get => SAEStandard.J1587; }

        /// <summary>
        /// 电子控制模块代码，这里固定与 MID 相同
        /// </summary>
        public byte ECMCode { get => MID; }

        /// <summary>
        /// 电子控制模块名称，这里固定与 MIDName 相同
        /// </summary>
        public string ECMName { get => MIDName; }
    }
}
