using static FenleBex.Core.Brideren.ParametersNameSpace.ParametersClass;

namespace FenleBex.Core.Models.Parameter
{
    /// <summary>
    /// 参数实体类
    /// </summary>
    public class J1587Parameter : IParameter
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
        /// PID
        /// </summary>
        public ushort PID { get; set; }

        /// <summary>
        /// PID 名称
        /// </summary>
        public string PIDName { get; set; }

        /// <summary>
        /// PID 描述
        /// </summary>
        public string PIDDescription { get; set; }

        /// <summary>
        /// SID
        /// </summary>
        public byte SID { get; set; }

        /// <summary>
        /// SID 描述信息
        /// </summary>
        public string SIDDescription { get; set; }

        /// <summary>
        /// 公制数值字符串
        /// </summary>
        public string MetricValueString { get; set; }

        /// <summary>
        /// 公制数值
        /// </summary>
        public double MetricValue { get; set; }

        /// <summary>
        /// 公制单位
        /// </summary>
        public string MetricUnit { get; set; }

        /// <summary>
        /// 英制数值字符串
        /// </summary>
        public string EnglishValueString { get; set; }

        /// <summary>
        /// 英制数值
        /// </summary>
        public double EnglishValue { get; set; }

        /// <summary>
        /// 英制单位
        /// </summary>
        public string EnglishUnit { get; set; }

        /// <summary>
        /// 二进制数据，以 Hex 的格式显示
        /// </summary>
        public string BinaryValue { get; set; }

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
