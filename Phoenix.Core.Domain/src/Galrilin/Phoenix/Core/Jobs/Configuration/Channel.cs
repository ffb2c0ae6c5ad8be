/*
 * Defines value objects for a channel's protocol and direction, and the classes that read channel
 * settings from XML attributes. ChannelProtocol and ChannelDirection each wrap one enum value.
 * They expose lazily created shared instances, compare by that enum value, and display themselves
 * through localized resource strings keyed on the lowercase enum name. ChannelConfiguration.Load
 * reads name, direction, port and type from one element and builds fresh protocol and direction
 * objects, so later code must compare them with == or Equals rather than by reference.
 * JobQueueServerChannelConfiguration.Load reads a channel name and an optional default flag; it
 * does not fill its Channel property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Galrilin.Phoenix.Core.Jobs.Configuration
{
    /// <summary>
    /// Wraps a ChannelProtocolType so callers can use Tcp and Http like enum members, while
    /// equality, hashing and display all go through the wrapped value. Enumerating any instance
    /// walks the protocol types, not anything held by that instance.
    /// </summary>
    [Serializable()]
    public sealed class ChannelProtocol : IEnumerable, IEnumerable<ChannelProtocol>
    {
        /// <summary>
        /// Backing fields for the shared instances, left null until the matching property is first
        /// read.
        /// </summary>
        private static ChannelProtocol tcp = null;
        private static ChannelProtocol http = null;
        /// <summary>
        /// The only state that Equals, GetHashCode and ToString use.
        /// </summary>
        private ChannelProtocolType channelProtocolType;

        /// <summary>
        /// Internal, so outside code goes through Tcp and Http. Load and the enumerator call it
        /// directly and so produce separate objects that are equal to the shared ones but are not
        /// the same references.
        /// </summary>
        internal ChannelProtocol(ChannelProtocolType channelProtocolType)
        {
            this.channelProtocolType = channelProtocolType;
        }

        public static ChannelProtocol Tcp
        {
            get
            {
                // Created on first read and reused afterwards, so later reads of Tcp return the
                // same object.
                if (tcp == null)
                {
                    tcp = new ChannelProtocol(ChannelProtocolType.Tcp);
                }
                return tcp;
            }
        }
        
        public static ChannelProtocol Http
        {
            get
            {
                if (http == null)
                {
                    http = new ChannelProtocol(ChannelProtocolType.Http);
                }
                return http;
            }
        }

        /// <summary>
        /// Looks up a localized display name; for ChannelProtocolType.Tcp the key built is
        /// channel.protocol.tcp.
        /// </summary>
        public override string ToString()
        {
            return 
                (string)ResourceStringHelper.GetJobConfigurationResourceString(
                    string.Format("channel.protocol.{0}", channelProtocolType.ToString().ToLower()));
        }

        /// <summary>
        /// Any two instances holding the same protocol type are equal, however they were created; a
        /// null or non-ChannelProtocol argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ChannelProtocol && ((ChannelProtocol)obj).channelProtocolType == channelProtocolType;
        }

        public override int GetHashCode()
        {
            return channelProtocolType.GetHashCode();
        }

        /// <summary>
        /// ReferenceEquals is used for the null checks because writing == here would call this
        /// operator again. Two nulls are equal and a single null is unequal; otherwise Equals
        /// decides, so Tcp == new ChannelProtocol(ChannelProtocolType.Tcp) is true.
        /// </summary>
        public static bool operator ==(ChannelProtocol protocol1, ChannelProtocol protocol2)
        {
            var isOneNull = (ReferenceEquals(protocol1, null));
            var isTwoNull = (ReferenceEquals(protocol2, null));

            if (isOneNull || isTwoNull)
            {
                return (isOneNull && isTwoNull);
            }

            return protocol1.Equals(protocol2);
        }

        public static bool operator !=(ChannelProtocol protocol1, ChannelProtocol protocol2)
        {
            return !(protocol1 == protocol2);
        }

        /// <summary>
        /// Each call returns a new enumerator positioned before the first type, so the result does
        /// not depend on which instance is enumerated.
        /// </summary>
        IEnumerator<ChannelProtocol> IEnumerable<ChannelProtocol>.GetEnumerator()
        {
            return new ChannelProtocolEnumerator();
        }
        
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ChannelProtocolEnumerator();
        }
    }

    /// <summary>
    /// Walks integer positions 0 and 1 cast to ChannelProtocolType: current starts at -1, MoveNext
    /// raises it to 0 and then 1, and returns false when it reaches 2.
    /// </summary>
    internal class ChannelProtocolEnumerator : IEnumerator<ChannelProtocol>, IEnumerator
    {
        /// <summary>
        /// One past the last position returned; with 2, the enumeration yields exactly two values.
        /// Changing the number of protocol types means changing this.
        /// </summary>
        const int stopCurrent = 2;

        int current = -1;

        public ChannelProtocolEnumerator()
        {
        }

        /// <summary>
        /// The non-generic Current returns the boxed ChannelProtocolType value, while the generic
        /// Current returns a new ChannelProtocol. A foreach over IEnumerable therefore gives
        /// different item types than one over IEnumerable&lt;ChannelProtocol&gt;.
        /// </summary>
        public object Current
        {
            get
            {
                return (ChannelProtocolType)current;
            }
        }

        /// <summary>
        /// Callers must stop at the first false or call Reset, because a later call moves current
        /// past 2 and returns true again.
        /// </summary>
        public bool MoveNext()
        {
            current++;
            if (current == stopCurrent)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns to the position before the first item, so the next MoveNext yields position 0
        /// again.
        /// </summary>
        public void Reset()
        {
            current = -1;
        }

        ChannelProtocol IEnumerator<ChannelProtocol>.Current
        {
            get
            {
                // Builds a new instance on each read; it is equal by value to the shared Tcp or
                // Http object but is not the same reference.
                return new ChannelProtocol((ChannelProtocolType)current);
            }
        }

        /// <summary>
        /// The enumerator holds nothing to release; this only tells the garbage collector to skip
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Follows the same pattern as ChannelProtocol for ChannelDirectionType, with In and Out as the
    /// shared instances and its enumerator nested inside the class.
    /// </summary>
    [Serializable()]
    public sealed class ChannelDirection : IEnumerable, IEnumerable<ChannelDirection>
    {
        /// <summary>
        /// Null until In or Out is first read.
        /// </summary>
        private static ChannelDirection directionIn = null;
        private static ChannelDirection directionOut = null;
        private ChannelDirectionType channelDirectionType;

        /// <summary>
        /// Load uses this constructor, so the direction it stores is a new object. The port check
        /// in Load relies on the overloaded == to match that object against Out.
        /// </summary>
        internal ChannelDirection(ChannelDirectionType channelDirectionType)
        {
            this.channelDirectionType = channelDirectionType;
        }

        public static ChannelDirection In
        {
            get
            {
                if (directionIn == null)
                {
                    directionIn = new ChannelDirection(ChannelDirectionType.In);
                }
                return directionIn;
            }
        }

        public static ChannelDirection Out
        {
            get
            {
                if (directionOut == null)
                {
                    directionOut = new ChannelDirection(ChannelDirectionType.Out);
                }
                return directionOut;
            }
        }

        /// <summary>
        /// For ChannelDirectionType.Out the resource key is channel.direction.out.
        /// </summary>
        public override string ToString()
        {
            return 
                (string)ResourceStringHelper.GetJobConfigurationResourceString(
                    string.Format("channel.direction.{0}", channelDirectionType.ToString().ToLower()));
        }

        public override bool Equals(object obj)
        {
            return obj is ChannelDirection && ((ChannelDirection)obj).channelDirectionType == channelDirectionType;
        }

        public override int GetHashCode()
        {
            return channelDirectionType.GetHashCode();
        }

        IEnumerator<ChannelDirection> IEnumerable<ChannelDirection>.GetEnumerator()
        {
            return new ChannelDirectionEnumerator();
        }
        
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ChannelDirectionEnumerator();
        }

        /// <summary>
        /// Null-aware equality by wrapped type: two nulls are equal, a single null is not, and
        /// otherwise Equals compares the direction types.
        /// </summary>
        public static bool operator ==(ChannelDirection direction1, ChannelDirection direction2)
        {
            var isOneNull = (ReferenceEquals(direction1, null));
            var isTwoNull = (ReferenceEquals(direction2, null));

            if (isOneNull || isTwoNull)
            {
                return (isOneNull && isTwoNull);
            }

            return direction1.Equals(direction2);
        }

        public static bool operator !=(ChannelDirection direction1, ChannelDirection direction2)
        {
            return !(direction1 == direction2);
        }

        /// <summary>
        /// Yields the direction types at integer positions 0 and 1 and stops when current reaches
        /// 2. The non-generic Current returns the enum value; the generic Current returns a new
        /// ChannelDirection.
        /// </summary>
        internal class ChannelDirectionEnumerator : IEnumerator<ChannelDirection>, IEnumerator
        {
            const int stopCurrent = 2;

            int current = -1;

            public ChannelDirectionEnumerator()
            {
            }

            public object Current
            {
                get
                {
                    return (ChannelDirectionType)current;
                }
            }

            public bool MoveNext()
            {
                current++;
                if (current == stopCurrent)
                {
                    return false;
                }
                return true;
            }

            public void Reset()
            {
                current = -1;
            }

            ChannelDirection IEnumerator<ChannelDirection>.Current
            {
                get
                {
                    return new ChannelDirection((ChannelDirectionType)current);
                }
            }

            public void Dispose()
            {
                GC.SuppressFinalize(this);
            }
        }
    }

    /// <summary>
    /// Holds one channel's settings, which Load reads from the name, direction, port and type
    /// attributes of an XML element.
    /// </summary>
    [Serializable()]
    public class ChannelConfiguration
    {
        /// <summary>
        /// XML attribute names read by Load; lookup by name is case-sensitive.
        /// </summary>
        const string nameAttribute = "name";
        const string portAttribute = "port";
        const string channelTypeAttribute = "type";
        const string directionTypeAttribute = "direction";
        
        string name = string.Empty;
        /// <summary>
        /// Stays -1 when Load finds no port attribute, which Load allows only for a channel that is
        /// not Out.
        /// </summary>
        int port = -1; // Client's port 

        /// <summary>
        /// Both stay null until Load or a setter assigns them.
        /// </summary>
        ChannelProtocol channelProtocol;
        ChannelDirection channelDirection;

        public ChannelConfiguration()
        {

        }

        public string Name
        {
            get { return name; }
            set
            {
                if (value != name)
                {
                    name = value;
                }
            }
        }

        public int Port
        {
            get { return port; }
            set
            {
                if (value != port)
                {
                    port = value;
                }
            }
        }

        public ChannelProtocol ChannelProtocol
        {
            get { return channelProtocol; }
            set
            {
                // Uses the overloaded !=, so assigning a different object that holds the same
                // protocol type keeps the existing instance.
                if (value != channelProtocol)
                {
                    channelProtocol = value;
                }
            }
        }

        public ChannelDirection ChannelDirection
        {
            get { return channelDirection; }
            set
            {
                if (value != channelDirection)
                {
                    channelDirection = value;
                }
            }
        }

        /// <summary>
        /// Reads attributes in a fixed order: name, direction, port, type. Direction must be read
        /// before port, because a missing port is an error only for Out. Each failure throws
        /// JobConfigurationException, and fields assigned by earlier steps keep their new values.
        /// </summary>
        internal void Load(XmlNode node)
        {
            // Get the 'name' attribute
            XmlAttribute attribute = node.Attributes[nameAttribute];

            // A missing attribute and an empty value throw the same channel.name.blank error; a
            // value made only of spaces passes.
            if (attribute != null)
            {
                name = attribute.Value;
                if (name == string.Empty)
                {
                    throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("channel.name.blank"));
                }
            }
            else
            {
                throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("channel.name.blank"));
            }

            // Get the 'direction' attribute
            attribute = node.Attributes[directionTypeAttribute];

            // Enum.Parse ignores case here, so out, Out and OUT all give ChannelDirectionType.Out.
            // Any parse exception is replaced by invalid.attribute.value, which names the
            // attribute and the element.
            if (attribute != null)
            {
                try
                {
                    this.channelDirection = new ChannelDirection((ChannelDirectionType)Enum.Parse(typeof(ChannelDirectionType), attribute.Value, true));
                }
                catch (Exception)
                {
                    throw new JobConfigurationException 
                        (ResourceStringHelper.GetJobConfigurationResourceString("invalid.attribute.value", directionTypeAttribute, node.Name));
                }
            }
            else
            {
                throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("channel.direction.not.defined"));
            }

            // Get the 'port' attribute
            attribute = node.Attributes[portAttribute];

            // int.TryParse writes straight into port, so a value such as abc sets port to 0 before
            // the exception is thrown.
            if (attribute != null)
            {
                if (!int.TryParse(attribute.Value, out port))
                {
                    throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("invalid.attribute.value", portAttribute, node.Name));
                }
            }
            else if (channelDirection == ChannelDirection.Out)
            {
                // Reached only when port is absent and the direction is Out. For any other
                // direction, port keeps its previous value, which is -1 on a new object.
                throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("port.not.defined"));
            }

            // Get the 'type' attribute
            attribute = node.Attributes[channelTypeAttribute];

            // Parsed the same way as direction: tcp or TCP gives ChannelProtocolType.Tcp, and any
            // failure becomes invalid.attribute.value.
            if (attribute != null)
            {
                try
                {
                    this.channelProtocol = new ChannelProtocol((ChannelProtocolType)Enum.Parse(typeof(ChannelProtocolType), attribute.Value, true));
                }
                catch (Exception)
                {
                    throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("invalid.attribute.value", channelTypeAttribute, node.Name));
                }
            }
            else
            {
                throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("channel.type.not.defined"));
            }
        }
    }

    /// <summary>
    /// Refers to a channel by name and marks whether it is a default channel. Load fills only
    /// ChannelName and DefaultChannel and leaves Channel for other code to set.
    /// </summary>
    [Serializable()]
    public class JobQueueServerChannelConfiguration
    {
        const string channelNameAttribute = "channelName";
        const string defaultAttribute = "default";
        
        /// <summary>
        /// False unless the default attribute is present and parses as true.
        /// </summary>
        bool defaultChannel = false;

        string channelName = string.Empty;
        ChannelConfiguration channel;

        public JobQueueServerChannelConfiguration()
        { }

        public bool DefaultChannel
        {
            get { return defaultChannel; }
            set
            {
                if (value != defaultChannel)
                {
                    defaultChannel = value;
                }
            }
        }

        public ChannelConfiguration Channel
        {
            get { return channel; }
            set
            {
                if (value != channel)
                {
                    channel = value;
                }
            }
        }

        public string ChannelName
        {
            get { return channelName; }
            set
            {
                if (value != channelName)
                {
                    channelName = value;
                }
            }
        }

        /// <summary>
        /// The channelName attribute is required and must not be empty; the default attribute is
        /// optional.
        /// </summary>
        internal void Load(XmlNode node)
        {
            // Get the 'channelName' attribute
            XmlAttribute attribute = node.Attributes[channelNameAttribute];

            if (attribute != null)
            {
                channelName = attribute.Value;
                if (channelName == string.Empty)
                {
                    throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("channel.name.not.defined"));
                }
            }
            else
            {
                throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("channel.name.not.defined"));
            }

            // Get the 'default' attribute
            attribute = node.Attributes[defaultAttribute];

            // bool.TryParse accepts true or false in any letter case, so True is valid but 1 or
            // yes throws. On failure, defaultChannel is set to false before the exception is
            // thrown.
            if (attribute != null)
            {
                if (!bool.TryParse(attribute.Value, out defaultChannel))
                {
                    throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("invalid.attribute.value", defaultAttribute, node.Name));
                }
            }
        }
    }
}
