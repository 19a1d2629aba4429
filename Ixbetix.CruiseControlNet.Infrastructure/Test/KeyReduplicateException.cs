using System;

namespace Ixbetix.CruiseControlNet.Infrastructure.Test {
    /// <summary>
    /// Class KeyReduplicateException.
    /// </summary>
    public class KeyReduplicateException : Exception {
        /// <summary>
        /// 获取一个消息，该消息描述当前异常。
        /// </summary>
        /// <value>The message.</value>
        /// <returns>错误消息的说明或为空字符串 ("")。</returns>
        public override string Message {
            // The message is fixed, so it never names which key was duplicated.
            get { return "The property key of configuation file is reduplicate."; }
        }
    }
}
