using System;

namespace FenleBex.Core.Models
{
    /// <summary>
    /// Promotional banner: an image to show and a link to open when it is tapped.
    /// </summary>
    public class Ad : IBaseModel
    {
        /// <summary>
        /// 广告 Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public Uri Image { get; set; }

        /// <summary>
        /// 点击跳转地址
        /// </summary>
        public Uri Url { get; set; }
    }
}
