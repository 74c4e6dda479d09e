/*
 * Provides one shared logger for this module through a static property.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    class Logger
    {
        /// <summary>
        /// Created once, on first use of the class.
        /// </summary>
        private static Dotnet.Commons.Logging.ILog logger = Dotnet.Commons.Logging.LogFactory.GetLogger("GrEngineeringInfo");
        public static Dotnet.Commons.Logging.ILog Instance { get { return logger; } }
    }
}
