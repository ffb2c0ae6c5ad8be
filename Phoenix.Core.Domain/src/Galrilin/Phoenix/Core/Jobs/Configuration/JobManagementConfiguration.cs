/*
 * Reads, writes and copies the job-management settings kept in an XML file: polling options,
 * remote-submit options, a set of named channels and a set of job-queue servers. Load parses the
 * root attributes, then the channels, then the servers. It links each server channel to the
 * channel of the same name and throws JobConfigurationException with a resource message on any
 * missing, duplicate or unparsable entry. JobQueueServerConfiguration parses one server element
 * and its serverChannel children. PrimaryServer and DefaultServerChannel each pick the first
 * flagged entry on demand and cache it. Save writes back only the primary server and its default
 * channel.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.Net;
using Microsoft.Practices.ServiceLocation;
using System.Runtime.Serialization;
using System.IO;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Jobs.Configuration
{
	/// <summary>
	/// Thrown by Load for invalid configuration; its messages are resource strings with keys such
	/// as "no.channels.defined".
	/// </summary>
	[Serializable]
	public class JobConfigurationException : LocalizableException
	{
		public JobConfigurationException(ResourceString resourceMessage) : base(resourceMessage) { }
		protected JobConfigurationException(ResourceString resourceMessage, Exception innerException) : base(resourceMessage, innerException) { }
		protected JobConfigurationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class JobManagementConfiguration : ICloneable
	{
		#region Fields

		/// <summary>
		/// Attribute names and XPath paths relative to the root element, shared by Load and Save so
		/// both use the same layout.
		/// </summary>
		private const string defaultPollIntervalAttribute = "defaultPollInterval";
		private const string usePollingAttribute = "usePolling";
		private const string remoteSubmitEnabledAttribute = "remoteSubmitEnabled";
		private const string channelNodesElement = "channels/channel";
		private const string serversNodeElement = "servers";
		private const string serverNodesElement = "servers/server";

		private const string localJobQueueChannelAttribute = "localJobQueueChannelName";
		private const string rpsQueueAddressAttribute = "rpsQueueAddress";

		/// <summary>
		/// Defaults kept when the root element omits the attribute: polling on, every 60 seconds,
		/// remote submit off.
		/// </summary>
		private bool remoteSubmitEnabled;
		private int pollIntervalInSeconds = 60;
		private bool usePolling = true;

		private IList<ChannelConfiguration> channels;
		private IList<JobQueueServerConfiguration> servers;
		/// <summary>
		/// Cached by PrimaryServer the first time a flagged server is found.
		/// </summary>
		private JobQueueServerConfiguration primaryServer;
		/// <summary>
		/// Set by Load only when the servers element names a channel that exists.
		/// </summary>
		private ChannelConfiguration localJobQueueChannel;
		private string rpsQueueAddress = string.Empty;

		#endregion

		#region Constructor

		/// <summary>
		/// Lists start empty; Load clears and refills them.
		/// </summary>
		public JobManagementConfiguration()
		{
			channels = new List<ChannelConfiguration>();
			servers = new List<JobQueueServerConfiguration>();
		}

		#endregion
	
		#region Properties

		/// <summary>
		/// Returns the live list, so changes made by callers affect this configuration directly.
		/// </summary>
		public IList<ChannelConfiguration> Channels
		{
			get { return channels; }
		}

		public IList<JobQueueServerConfiguration> Servers
		{
			get { return servers; }
		}

		public bool UsePolling
		{
			get { return usePolling; }
			set
			{
				if (value != usePolling)
				{
					usePolling = value;
				}
			}
		}

		public bool RemoteSubmitEnabled
		{
			get { return remoteSubmitEnabled; }
			set
			{
				if (value != remoteSubmitEnabled)
				{
					remoteSubmitEnabled = value;
				}
				// When the service is available, it is told the current value on every assignment,
				// even an unchanged one. Load goes through this setter, so a loaded value reaches
				// the service too.
				if (ServiceManager.IsJobManagementServiceAvailable)
					ServiceManager.JobManagementService.IsConfiguredForRemoteSubmit = remoteSubmitEnabled;
			}
		}

		/// <summary>
		/// Gets or sets the polling interval, in seconds, for the job manager
		/// </summary>
		public int PollIntervalInSeconds
		{
			// No range is enforced; any int, including 0 or negatives, is stored.
			get { return pollIntervalInSeconds; }
			set
			{
				if (value != pollIntervalInSeconds)
				{
					pollIntervalInSeconds = value;
				}
			}
		}

		public JobQueueServerConfiguration PrimaryServer
		{
			get
			{
				// Scans for the first server flagged primary and caches it; a null result is
				// searched again on the next read. lock(this) keeps two readers from racing on the
				// cache.
				lock(this)
				{
					if (primaryServer == null)
					{
						for (int n = 0; n < servers.Count; n++)
						{
							if (servers[n].PrimaryServer)
							{
								primaryServer = servers[n];
								break;
							}
						}
					}
					return primaryServer;
				}
			}
		}

		public ChannelConfiguration LocalJobQueueChannel
		{
			get
			{
				return localJobQueueChannel;
			}
		}

		/// <summary>
		/// Address of the Remote Process Server that is configured to receive 
		/// requests from this client.
		/// </summary>
		public string RpsQueueAddress
		{
			get
			{
				return rpsQueueAddress;
			}
			set
			{
				// The value must not be null, because Equals is called on it.
				if (!value.Equals(rpsQueueAddress))
				{
					rpsQueueAddress = value;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns a new instance loaded from the file; any load exception propagates to the
		/// caller.
		/// </summary>
		public static JobManagementConfiguration FromFile(string fileName)
		{
			JobManagementConfiguration configuration = new JobManagementConfiguration();
			configuration.Load(fileName);
			return configuration;
		}

		public void Load(string fileName)
		{
			// The file is parsed before the lists are cleared. A file that is not well-formed XML
			// therefore throws from document.Load and leaves the previous channels and servers in
			// place.
			XmlDocument document = new XmlDocument();
			document.Load(fileName);
			channels.Clear();
			servers.Clear();

			XmlAttribute attr = document.DocumentElement.Attributes[usePollingAttribute];
			if (attr != null)
			{
				// bool.TryParse accepts only "true" or "false", ignoring case and surrounding
				// white space, so "True" parses and "yes" throws. The result is written straight
				// into the field.
				if (!bool.TryParse(attr.Value, out usePolling))
				{
					throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("invalid.attribute.value", usePollingAttribute, document.DocumentElement.Name));
				}
			}
			attr = document.DocumentElement.Attributes[defaultPollIntervalAttribute];
			if (attr != null)
			{
				// Whole seconds only: "30" stores 30, while "1.5" throws.
				if (!int.TryParse(attr.Value, out pollIntervalInSeconds))
				{
					throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("invalid.attribute.value", defaultPollIntervalAttribute, document.DocumentElement.Name));
				}
			}

			attr = document.DocumentElement.Attributes[remoteSubmitEnabledAttribute];
			if (attr != null)
			{
				bool isEnabled;
				if (!bool.TryParse(attr.Value, out isEnabled))
				{
					throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("invalid.attribute.value", remoteSubmitEnabledAttribute, document.DocumentElement.Name));
				}
				// Set through the property so the job management service is updated as well.
				this.RemoteSubmitEnabled = isEnabled;
			}

			attr = document.DocumentElement.Attributes[rpsQueueAddressAttribute];
			if (attr != null)
			{
				this.RpsQueueAddress = attr.Value;
			}

			XmlNodeList channelNodes = document.DocumentElement.SelectNodes(channelNodesElement);
			// Channel names are compared case-insensitively under the current culture. "Main" and
			// "main" therefore count as duplicates, and a server channel named "MAIN" resolves to
			// "Main".
			Dictionary<string, ChannelConfiguration> loadedChannels = new Dictionary<string, ChannelConfiguration>(StringComparer.CurrentCultureIgnoreCase);
			// At least one channel is required.
			if (channelNodes.Count == 0)
			{
				throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("no.channels.defined"));
			}
			foreach (XmlNode channelNode in channelNodes)
			{
				ChannelConfiguration channel = new ChannelConfiguration();
				channel.Load(channelNode);
				if (!loadedChannels.ContainsKey(channel.Name))
				{
					loadedChannels.Add(channel.Name, channel);
					channels.Add(channel);
				}
				else
				{
					throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("duplicate.channel.defined", channel.Name));
				}
			}

			XmlNode serversNode = document.DocumentElement.SelectSingleNode(serversNodeElement);
			// The localJobQueueChannelName attribute is optional, and an unknown channel name is
			// ignored rather than rejected.
			if (serversNode != null)
			{
				XmlAttribute channelAttribute = serversNode.Attributes[localJobQueueChannelAttribute];
				if (channelAttribute != null)
				{
					string channelName = channelAttribute.Value;
					if (loadedChannels.ContainsKey(channelName))
						localJobQueueChannel = loadedChannels[channelName];
				}
			}

			XmlNodeList serverNodes = document.DocumentElement.SelectNodes(serverNodesElement);
			// At least one server is required. Each of its server channels must name a channel
			// defined above, and that channel object is stored on the server channel.
			if (serverNodes.Count == 0)
			{
				throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("no.servers.defined"));
			}
			foreach (XmlNode serverNode in serverNodes)
			{
				JobQueueServerConfiguration server = new JobQueueServerConfiguration();
				server.Load(serverNode);
				for (int n = 0; n < server.ServerChannels.Count; n++)
				{
					JobQueueServerChannelConfiguration serverChannel = server.ServerChannels[n];
					if (!loadedChannels.ContainsKey(serverChannel.ChannelName))
						throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("undefined.server.channel", serverChannel.ChannelName));
					serverChannel.Channel = loadedChannels[serverChannel.ChannelName];
				}
				servers.Add(server);
			}
		}

		public void Save(string fileName)
		{
			// Writes the root attributes, one outgoing channel and one server, both taken from the
			// primary server and its default channel. PrimaryServer, its DefaultServerChannel and
			// that channel's Channel must be non-null, or this throws.
			XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8);
			writer.WriteStartDocument();
			writer.WriteStartElement("jobManagement");
			writer.WriteAttributeString(defaultPollIntervalAttribute, this.PollIntervalInSeconds.ToString());
			writer.WriteAttributeString(usePollingAttribute, this.UsePolling ? "true" : "false");
			// Written as lower-case "true"/"false", the same form usePolling uses.
			writer.WriteAttributeString(remoteSubmitEnabledAttribute, this.RemoteSubmitEnabled.ToString().ToLower());
			writer.WriteAttributeString(rpsQueueAddressAttribute, this.RpsQueueAddress);
			writer.WriteStartElement("channels");
			writer.WriteStartElement("channel");
			writer.WriteAttributeString("name", this.PrimaryServer.DefaultServerChannel.Channel.Name);
			writer.WriteAttributeString("port", this.PrimaryServer.DefaultServerChannel.Channel.Port.ToString());
			writer.WriteAttributeString("type", this.PrimaryServer.DefaultServerChannel.Channel.ChannelProtocol.ToString().ToLower());
			writer.WriteAttributeString("direction", "out");
			writer.WriteEndElement();
			writer.WriteEndElement();
			// serversNodeElement doubles as the element name "servers", matching the path Load
			// selects.
			writer.WriteStartElement(serversNodeElement);
			writer.WriteStartElement("server");
			if (!string.IsNullOrEmpty(this.PrimaryServer.MachineName))
				writer.WriteAttributeString("machineName", this.PrimaryServer.MachineName);
			// IPAddress.None marks "no address", so neither it nor null is written.
			if (this.PrimaryServer.MachineAddress != null && !this.PrimaryServer.MachineAddress.Equals(IPAddress.None))
				writer.WriteAttributeString("machineAddress", this.PrimaryServer.MachineAddress.ToString());
			writer.WriteAttributeString("primary", "true");
			writer.WriteStartElement("serverChannel");
			writer.WriteAttributeString("channelName", this.PrimaryServer.DefaultServerChannel.ChannelName);
			writer.WriteAttributeString("default", "true");
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.Close();
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Makes a deep copy by round-tripping through the IFormatter from the service locator; the
		/// stream is closed even on failure.
		/// </summary>
		public object Clone()
		{
			object retObject = null;
			MemoryStream memoryStream = new MemoryStream();
			try
			{
				IFormatter formatter = ServiceLocator.Current.GetInstance<IFormatter>();
				formatter.Serialize(memoryStream, this);
				memoryStream.Seek(0, SeekOrigin.Begin);
				retObject = formatter.Deserialize(memoryStream);
			}
			finally
			{
				memoryStream.Close();
			}
			return retObject;
		}

		#endregion
	}

	/// <summary>
	/// One job-queue server: its name and/or address, whether it is the primary, and its
	/// serverChannel entries. Load fills it from a server element, and OnDeserialization normalizes
	/// the address after a formatter copy.
	/// </summary>
	[Serializable]
	public class JobQueueServerConfiguration : IDeserializationCallback
	{
		#region Fields

		private const string machineNameAttribute = "machineName";
		private const string machineAddressAttribute = "machineAddress";
		private const string primaryAttribute = "primary";
		private const string serverChannelNodeElement = "serverChannel";

		private bool primaryServer;
		private string machineName = string.Empty;
		/// <summary>
		/// IPAddress.None stands for "no address"; Load requires either a name or a real address.
		/// </summary>
		private IPAddress machineAddress = IPAddress.None;
		private bool isDefault;
		/// <summary>
		/// Filled only by Load, which does not clear it first; JobManagementConfiguration.Load
		/// creates a fresh instance for each server element.
		/// </summary>
		private List<JobQueueServerChannelConfiguration> serverChannels;

		private JobQueueServerChannelConfiguration defaultServerChannel;

		#endregion

		#region Constructor

		public JobQueueServerConfiguration()
		{
			serverChannels = new List<JobQueueServerChannelConfiguration>();
		}

		#endregion
	
		#region Properties

		public bool PrimaryServer
		{
			get { return primaryServer; }
			set
			{
				if (value != primaryServer)
				{
					primaryServer = value;
				}
			}
		}

		public string MachineName
		{
			get { return machineName; }
			set
			{
				if (value != machineName)
				{
					machineName = value;
				}
			}
		}

		public IPAddress MachineAddress
		{
			get { return machineAddress; }
			set
			{
				if (value != machineAddress)
				{
					machineAddress = value;
				}
			}
		}

		public JobQueueServerChannelConfiguration DefaultServerChannel
		{
			get
			{
				// Same pattern as PrimaryServer: the first channel flagged default is cached once
				// found, and the result is null if none is flagged.
				lock(this)
				{
					if (defaultServerChannel == null)
					{
						for (int n = 0; n < serverChannels.Count; n++)
						{
							if (serverChannels[n].DefaultChannel)
							{
								defaultServerChannel = serverChannels[n];
								break;
							}
						}
					}
					return defaultServerChannel;
				}
			}
		}

		public IList<JobQueueServerChannelConfiguration> ServerChannels
		{
			get { return serverChannels; }
		}

		public bool IsDefault
		{
			get { return isDefault; }
			set { isDefault = value; }
		}

		#endregion

		#region Methods

		internal void Load(XmlNode node)
		{
			// An attribute that is present but empty is an error; an absent attribute leaves the
			// name empty.
			XmlAttribute attr = node.Attributes[machineNameAttribute];
			if (attr != null)
			{
				machineName = attr.Value;
				if (machineName == string.Empty)
					throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("machine.name.blank"));
			}
			attr = node.Attributes[machineAddressAttribute];
			if (attr != null)
			{
				// Accepts dotted IPv4 or IPv6 text; anything else throws.
				if (!IPAddress.TryParse(attr.Value, out machineAddress))
				{
					throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("invalid.attribute.value", machineAddressAttribute, node.Name));
				}
			}
			if (machineName == string.Empty && machineAddress.Equals(IPAddress.None))
				throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("destination.not.defined"));

			attr = node.Attributes[primaryAttribute];
			if (attr != null)
			{
				if (!bool.TryParse(attr.Value, out primaryServer))
				{
					throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("invalid.attribute.value", primaryAttribute, node.Name));
				}
			}
			XmlNodeList serverChannelNodes = node.SelectNodes(serverChannelNodeElement);
			// At least one serverChannel is required.
			if (serverChannelNodes.Count == 0)
			{
				throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("no.server.channels.defined"));
			}

			// Used only as a case-insensitive set of names to catch duplicates. Its values stay
			// null, and linking to real channels happens in JobManagementConfiguration.Load.
			Dictionary<string, ChannelConfiguration> loadedServerChannels = new Dictionary<string, ChannelConfiguration>(StringComparer.CurrentCultureIgnoreCase);
			foreach (XmlNode channelNode in serverChannelNodes)
			{
				JobQueueServerChannelConfiguration channel = new JobQueueServerChannelConfiguration();
				channel.Load(channelNode);
				if (loadedServerChannels.ContainsKey(channel.ChannelName))
					throw new JobConfigurationException(ResourceStringHelper.GetJobConfigurationResourceString("duplicate.server.channel.defined", channel.ChannelName));
	
				loadedServerChannels.Add(channel.ChannelName, null);
				serverChannels.Add(channel);
			}
		}

		#endregion

		#region IDeserializationCallback Members

		public void OnDeserialization(object sender)
		{
			if (Equals(machineAddress, IPAddress.Broadcast))
				machineAddress = IPAddress.None;
		}

		#endregion
	}
}
