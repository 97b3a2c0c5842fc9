namespace FenleBex.Core.Models.Parameter
{
    /// <summary>
    /// One live J1939 reading, identified by source address, PGN and SPN. Each value is kept both
    /// as a number and as a display string, in metric and in imperial units, next to the raw bytes
    /// as hex. Standard, ECMCode and ECMName are derived from the class and from SRC and SRCName,
    /// so the common IParameter view can read them without knowing the protocol.
    /// </summary>
    public class J1939Parameter : IParameter
    {
        /// <summary>
        /// 源地址
        /// </summary>
        public byte SRC { get; set; }

        /// <summary>
        /// 源地址名称
        /// </summary>
        public string SRCName { get; set; }

        /// <summary>
        /// 参数组编号
        /// </summary>
        public uint PGN { get; set; }

        /// <summary>
        /// 参数组缩写
        /// </summary>
        public string PGNAcronym { get; set; }

        /// <summary>
        /// 参数组描述
        /// </summary>
        public string PGNLabel { get; set; }

        /// <summary>
        /// 参数组定义
        /// </summary>
        public string PGNDescription { get; set; }

        /// <summary>
        /// 开放串列参数编号
        /// </summary>
        public uint SPN { get; set; }

        /// <summary>
        /// 开放串列参数名称
        /// </summary>
        public string SPNName { get; set; }

        /// <summary>
        /// 开放串列参数名称描述
        /// </summary>
        public string SPNDescription { get; set; }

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
        /// SAE 标准，这里固定返回 SAEStandard.J1939
        /// </summary>
        public SAEStandard Standard { get => SAEStandard.J1939; }

        /// <summary>
        /// 电子控制模块代码，这里固定与 SRC 相同
        /// </summary>
        public byte ECMCode { get => SRC; }

        /// <summary>
        /// 电子控制模块名称，这里固定与 SRCName 相同
        /// </summary>
        public string ECMName { get => SRCName; }
    }
}
