using System;

namespace Taltezo.CommonNG.PortSetup
{
    public interface IPortSetupFactory
    {
        void AddParser(Func<string, PortSetup> parser);

        PortSetup Create(string portSetupConfig);
    }
}
