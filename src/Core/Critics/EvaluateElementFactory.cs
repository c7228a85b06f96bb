/*
 * Creates EvaluateElement instances on demand.
 */
using Common.SharedObject;

namespace Common.Core.Critics
{
    public class EvaluateElementFactory : IEvaluateElementFactory
    {
        #region Implementation of IEvaluateElementFactory

        /// <summary>
        /// Each call returns a new, separate default instance.
        /// </summary>
        public EvaluateElement GetEvaluateElement()
        {
            return new EvaluateElement();
        }

        #endregion
    }
}
