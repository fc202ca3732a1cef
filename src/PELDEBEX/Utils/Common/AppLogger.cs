using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace PELDEBEX.Utils.Common
{
  public static class AppLogger
  {
    /// <summary>
    /// Set by the host program at its start; until then log entries are dropped.
    /// </summary>
    public static ILoggerFactory LoggerFactory { get; set; } = NullLoggerFactory.Instance;

    public static ILogger CreateLogger(Type type)
    {
      return LoggerFactory.CreateLogger(type);
    }
  }
}
