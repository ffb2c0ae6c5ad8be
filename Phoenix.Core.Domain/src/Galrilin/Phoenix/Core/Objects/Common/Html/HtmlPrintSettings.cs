#region using statements

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Model;
using Galrilin.Phoenix.Core.Objects.Common.Imaging;
using Galrilin.Phoenix.Core.Printing;
using Galrilin.Phoenix.Core.Printing.Designer;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Utils.Config;

#endregion

// ReSharper disable once CheckNamespace
namespace Galrilin.Phoenix.Core.Objects.Common.Html
{

	/// <summary>
	/// Defines the print settings for an <see cref="HtmlObject" />.
	/// </summary>
	[Serializable]
    public class HtmlPrintSettings : PrintSettingsBase
	{
		#region Static data
		/// <summary>
		/// An instance field despite the region name. It is not serialized, so it is rebuilt on the
		/// first call after deserialization.
		/// </summary>
		[NonSerialized]
		private System.Collections.Generic.List<Type> supportedTypes;

		/// <summary>
		/// A fixed Guid that identifies these settings to the designer service. Changing it would
		/// separate the settings from data saved under the old Guid.
		/// </summary>
		[NonSerialized] 
		private static readonly Guid HtmlPrintSettingsId = new Guid("2EB89186-96CC-456d-9234-FC0EF0326583");

		/// <summary>
		/// The key under which these settings are stored. Changing it makes settings saved earlier
		/// unreachable.
		/// </summary>
		[NonSerialized] 
		private static readonly string ConfigName = "HtmlPrintSettings";
		#endregion

		#region Constructors
		/// <summary>
		/// Constructs a new <see cref="HtmlPrintSettings " />.
		/// </summary>
        public HtmlPrintSettings()
		{
		}

        /// <summary>
        /// Constructs a new <see cref="HtmlPrintSettings "/> optionally
        /// loads it.
        /// </summary>
        /// <param name="doLoad">True to load properties from persistent storage.</param>
        public HtmlPrintSettings(bool doLoad) : base(doLoad) 
        {
        }
		#endregion

		#region Base Class Overrides
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" />.</param>
		/// <param name="context">The <see cref="StreamingContext" />.</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected HtmlPrintSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Gets the <see cref="Type" />s supported by this <see cref="IPrintSettings" /></summary>
		/// <returns>An array of <see cref="Type.FullName" /></returns>
		protected override Type[] GetSupportedTypes()
		{
			if (supportedTypes == null)
			{
				supportedTypes = new List<Type>();
                supportedTypes.Add(typeof(HtmlObject));
			}

			// A new array is returned on every call, so callers cannot change the cached list.
			return supportedTypes.ToArray();
		}

        /// <summary>
        /// The unique identifyer of these settings.
        /// </summary>
        /// <remarks>This should be serialized with the object for use
        /// by the <see cref="IDesignerSettingService" />.</remarks>
		public override Guid Id
		{
			get { return HtmlPrintSettingsId; }
		}

	    /// <summary>
	    /// The name to use to finger these settings in persistent storage.
	    /// </summary>
	    protected override string GetConfigName()
	    {
	        return ConfigName;
	    }

        /// <summary>
        /// Loads the properties of this object from a <see cref="IConfigManager" />
        /// </summary>
        protected override void PerformLoadFromSettings(IPrintSettings settings)
        {
        }
		#endregion
    }
}
