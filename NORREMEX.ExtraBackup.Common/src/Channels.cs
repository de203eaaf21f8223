using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Security.Principal;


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
            // Only the user who registers the channel may connect to it, so no other account's
            // process can hand the Full formatter a payload.
            props.Add("authorizedGroup", WindowsIdentity.GetCurrent().Name);
            // the formatter providers accept only their own entries, not the channel's name and portName
            Hashtable formatterProps = new Hashtable();
            formatterProps.Add("typeFilterLevel", "Full");

            IpcChannel channel =
                new IpcChannel(props,
                               new BinaryClientFormatterSinkProvider(new Hashtable(), null),
                               new BinaryServerFormatterSinkProvider(formatterProps, null));

            ChannelServices.RegisterChannel(channel);
            return channel;
        }
    }

}
