/*
 * Turns a configuration string into a PortSetup by offering it to a list of parse functions in
 * order and taking the first non-null result. An exception from a parser is logged and does not
 * stop the search. When nothing parses, an UndefinedPortSetup is returned, so callers never
 * receive null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using log4net;

namespace Taltezo.CommonNG.PortSetup
{
    public class PortSetupFactory : IPortSetupFactory
    {
        #region Static Fields (1)

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion Static Fields

        #region Fields (1)

        private readonly IList<Func<string, PortSetup>> _parserList;

        #endregion Fields

        #region Constructors (1)

        public PortSetupFactory()
        {
            // Order matters: the serial parser is asked first and the Seapath analog parser last.
            // A method group that returns a subclass converts to Func<string, PortSetup> through
            // delegate return covariance.
            _parserList = new List<Func<string, PortSetup>>
                              {
                                  SerialPortSetup.Parse, 
                                  UdpPortSetup.Parse,
                                  VmsAnalogPortSetup.Parse,
                                  SeapathAnalogPortSetup.Parse
                              };
        }

        #endregion Constructors

        #region Methods (4)

        // Public Methods (3) 

        public void AddParser(Func<string, PortSetup> parser)
        {
            // Inserting at index 0 makes the most recently added parser the first one Create
            // tries, ahead of the built-in ones.
            _parserList.Insert(0, parser);
        }

        public PortSetup Create(string portSetupConfig)
        {
            PortSetup result = null;
            Exception exception = null;

            foreach (var parser in _parserList)
            {
                try
                {
                    result = parser(portSetupConfig);
                    if (result != null) break;
                }
                catch (Exception e)
                {
                    // Only the first exception is kept, and its Message goes to UndefinedPortSetup
                    // if no parser succeeds.
                    if (exception == null)
                    {
                        exception = e;
                    }
                    Log.Error("PortSetup parser threw exception parsing '" + portSetupConfig + "'", e);
                }
            }

            if (result == null)
            {
                result = exception == null ?
                    new UndefinedPortSetup(portSetupConfig) :
                    new UndefinedPortSetup(portSetupConfig, exception.Message);
            }
            else if(exception!=null)
            {
                // Reached when an earlier parser threw but a later one returned a result.
                Log.InfoFormat("PortSetup parsers eventually parsed '{0}' as a '{1}' object", portSetupConfig, result.GetType());
            }
            return result;
        }

        #endregion Methods
    }
}
