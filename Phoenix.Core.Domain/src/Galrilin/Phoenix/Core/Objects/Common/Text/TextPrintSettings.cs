/*
 * Print settings for text objects, with a fixed Id and config name and only TextObject as a
 * supported type. PerformLoadFromSettings is empty, so loading from other settings copies nothing.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Printing;

namespace Galrilin.Phoenix.Core.Objects.Common.Text
{
	[Serializable]
	public class TextPrintSettings : PrintSettingsBase
	{
		#region Fields
		
		[NonSerialized]
		private static readonly Guid TextPrintSettingsId = new Guid("5A494A86-2A69-4f75-857E-318D110AAC9B");
		
		[NonSerialized]
		private static readonly String ConfigName = "TextPrintSettings";

		[NonSerialized]
		private List<Type> supportedTypes;
		
		#endregion
		
		#region Constructors

		public TextPrintSettings()
		{
		}

		public TextPrintSettings(bool doLoad) : base(doLoad)
		{
		}

		protected TextPrintSettings(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
		}
		
		#endregion
		
		#region Methods
		
		protected override Type[] GetSupportedTypes()
		{
			// The list is built lazily for each instance and is not serialized, so it starts null
			// after deserialization and is rebuilt on the first call; each call returns a new
			// array.
			if (supportedTypes == null)
			{
				supportedTypes = new List<Type>
				{
					typeof (TextObject)
				};
			}
			return supportedTypes.ToArray();
		}

		public override Guid Id
		{
			get { return TextPrintSettingsId; }
		}

		protected override string GetConfigName()
		{
			return ConfigName;
		}

		protected override void PerformLoadFromSettings(IPrintSettings settings)
		{
		}
		
		#endregion
	}
}
