using WelleVia.Exceptions;
using System;

namespace WelleVia.Remote.Device.Control
{
    //генерируется ScenarioRunner-ом по результатам отработки в соответствии со сценарием
    public class ScenarioRunnerException : BaseException
    {
        /// <summary>
        /// Details of the inner exception, if one is given, are added to the detail string.
        /// </summary>
        public ScenarioRunnerException(string msg, Exception innerException = null)
            : base(msg, BaseException.CreateDetailsString(CreateInnerExceptionInfo(innerException)), innerException)
        {
        }
    }
}
