namespace Evrifen.Teamcity.Loggers
{
    public class TeamcityLogger : IProviderLogger
    {
        private readonly NLog.ILogger _logger;

        public TeamcityLogger(NLog.ILogger logger)
        {
            _logger = logger;
        }

        public void Info(string message)
        {
            _logger.Info(message);
        }

        public void Error(string message)
        {
            _logger.Error(message);
        }
    }
}
