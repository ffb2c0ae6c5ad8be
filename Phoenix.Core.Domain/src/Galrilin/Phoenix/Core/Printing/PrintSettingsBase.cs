/*
 * Base for print settings that save themselves through the configuration service, under a fixed
 * key, in a configuration whose name each subclass supplies. Construction makes sure a
 * PageSettings exists and runs the subclass hook. It then loads saved settings at once or, if the
 * service is not up yet, when the service starts. Load copies PageSettings itself and hands the
 * stored object to PerformLoadFromSettings for the rest.
 */
using Galrilin.Phoenix.Core.Configuration;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Services;
using System;
using System.Drawing.Printing;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Printing
{
	[Serializable]
	public abstract class PrintSettingsBase : SerializableObject, IPrintSettings, ISerializable
	{
		[NonSerialized]
		private static readonly string ConfigSettingsKey = "printSettings";

		private PageSettings pageSettings;

		public PageSettings PageSettings
		{
			get
			{
				return this.pageSettings;
			}
			set
			{
				this.pageSettings = value;
			}
		}

		public Type[] SupportedTypes
		{
			get
			{
				return this.GetSupportedTypes();
			}
		}

		public abstract Guid Id
		{
			get;
		}

		protected PrintSettingsBase()
			: this(true)
		{
		}

		protected PrintSettingsBase(bool doLoad)
		{
			// Skipped when the base reports that it is deserializing, so neither defaults nor a
			// configuration load replace the incoming state.
			if (!base.Deserializing)
			{
				// PerformInitialize runs here, inside the base constructor, before the body of any
				// derived constructor.
				this.initialize();
				if (doLoad)
				{
					if (ServiceManager.IsConfigurationServiceAvailable)
					{
						this.Load();
					}
					else
					{
						ServiceManager.GetServiceManager().ConfigurationServiceStarted += new EventHandler(this.configurationServiceStarted);
					}
				}
			}
		}

		protected virtual void PerformInitialize()
		{
		}

		private void initialize()
		{
			if (this.pageSettings == null)
			{
				this.pageSettings = new PageSettings();
			}
			this.PerformInitialize();
		}

		private void configurationServiceStarted(object sender, EventArgs e)
		{
			if (ServiceManager.IsConfigurationServiceAvailable)
			{
				this.Load();
				// Unsubscribing after the first successful load stops later service starts from
				// reloading. A new delegate for the same method and target removes the one added
				// in the constructor.
				ServiceManager.GetServiceManager().ConfigurationServiceStarted -= new EventHandler(this.configurationServiceStarted);
			}
		}

		protected abstract Type[] GetSupportedTypes();

		protected abstract string GetConfigName();

		protected abstract void PerformLoadFromSettings(IPrintSettings settings);

		protected PrintSettingsBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public void Save()
		{
			string configName = this.GetConfigName();
			if (ServiceManager.IsConfigurationServiceAvailable)
			{
				// Without the configuration service, Save does nothing and reports nothing.
				ServiceManager.ConfigurationService.GetConfiguration(configName).Set(PrintSettingsBase.ConfigSettingsKey, (object)this);
			}
		}

		public void Load()
		{
			string configName = this.GetConfigName();
			if (ServiceManager.IsConfigurationServiceAvailable)
			{
				IConfiguration configuration = ServiceManager.ConfigurationService.GetConfiguration(configName);
				if (configuration != null)
				{
					this.Load(configuration);
				}
			}
		}

		public void Load(IConfiguration config)
		{
			if (config.Contains(PrintSettingsBase.ConfigSettingsKey))
			{
				IPrintSettings settings = config.Get<IPrintSettings>(PrintSettingsBase.ConfigSettingsKey);
				if (settings != null)
				{
					this.PageSettings = settings.PageSettings;
					this.PerformLoadFromSettings(settings);
				}
			}
		}

		public virtual void ResetToDefaults()
		{
		}

		public override int GetHashCode()
		{
			return this.Id.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Matches only objects of exactly the same runtime type with the same Id, which keeps
			// it consistent with GetHashCode using Id.
			return obj != null && obj.GetType() == base.GetType() && ((IPrintSettings)obj).Id == this.Id;
		}
	}
}
