using System.Collections;using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;


namespace NORREMEX.ExtraBackup.Common
{
    public static class Channels
    {
        public static IpcChannel RegisterChannel(string name)
        {
            Hashtable props = new Hashtable();
            props.Add("name", name);
            props.Add("portName", name);
            props.Add("typeFilterLevel", "Full");

            IpcChannel channel =
                new IpcChannel(props,
                               new BinaryClientFormatterSinkProvider(props, null),
                               new BinaryServerFormatterSinkProvider(props, null));

            ChannelServices.RegisterChannel(channel);
            return channel;
        }
    }

}
