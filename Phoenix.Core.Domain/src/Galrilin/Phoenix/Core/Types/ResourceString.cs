using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;
using System.Threading;

using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Types
{
    /// <summary>
    /// This class is used for objects, which can be localized using resource strings
    /// </summary>
    [Serializable, DoNotRekey]
    public class ResourceString : SerializableObject, IComparable
    {
        #region Private Fields

        /// <summary>
        /// Created on first use by Empty; the check-then-assign there has no lock, so two threads
        /// may each build one and one wins.
        /// </summary>
        [NonSerialized]
        private static ResourceString _emptyString;
        /// <summary>
        /// Process-wide cache of looked-up messages, keyed by type, resource, message name and UI
        /// culture, so the same key in another culture is a separate entry.
        /// </summary>
        [NonSerialized]
        private static readonly Dictionary<ResourceStringIdentifier, string> _loadedStrings;
        /// <summary>
        /// Guards the fill of _loadedStrings and every read of the dictionary.
        /// </summary>
        [NonSerialized]
        private static readonly object _lockObject;
        /// <summary>
        /// Cached resolved text, not serialized, so a deserialized instance looks its text up
        /// again. Every property that affects the text clears it to null.
        /// </summary>
        [NonSerialized]
        private string _text;

        private object[] parameters;
        private readonly SerializableType resourceType;
        #endregion

        #region Static Constructor

        static ResourceString()
        {
            _lockObject = new object();
            _loadedStrings = new Dictionary<ResourceStringIdentifier, string>();
        }

        #endregion

        /// <summary>
        /// Delegates with an empty parameter array, so no String.Format is applied to the message.
        /// </summary>
        public ResourceString(Type resourceType, string resourceName, string messageName)
            : this(resourceType, resourceName, messageName, new object[] { })
        {
        }
        [NonSerialized]
        protected bool AllowEvents = true;
        private string messageName = String.Empty;
        private string resourceName = String.Empty;

        /// <summary>
        /// Initializes a new instance of the ResourceString class.
        /// </summary>
        public ResourceString(Type resourceType, string resourceName, string messageName, params object[] parameters)
        {
            this.resourceType = new SerializableType(resourceType);
            this.resourceName = resourceName;
            this.messageName = messageName;
            this.parameters = parameters;

            // True means getText converts the escaped \r\n and \n sequences; the conversion inside
            // getStringFromResourceFile runs only when this is false, so each path converts
            // exactly once.
            ConvertCarriageReturnNewlineCharacters = true;
        }

        /// <summary>
        /// Deserialization Constructor which initializes a new instance of the ResourceString class.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ResourceString(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets an empty <see cref="ResourceString"/> object.
        /// </summary>
        /// <value>An empty <see cref="ResourceString"/> object that can be assigned to another <see cref="ResourceString"/> object to clear the other object of any resource.</value>
        public static ResourceString Empty
        {
            get
            {
                if (_emptyString == null)
                {
                    // Built once and shared; events are switched off so handlers attached to this
                    // shared instance are never kept.
                    _emptyString = ResourceStringHelper.GetTypesResourceString("empty.string");
                    _emptyString.AllowEvents = false;
                }
                return _emptyString;
            }
        }

        /// <summary>
        /// Gets or sets the ResourceType of the ResourceString.
        /// </summary>
        /// <value>The ResourceType of a ResourceString.  Default value is null.</value>
        public Type ResourceType
        {
            get
            {
                return resourceType.Type;
            }
            set
            {
                // Setting the same type does nothing and raises no TextChanged event.
                if (value != resourceType.Type)
                {
                    resourceType.Type = value;
                    _text = null;
                    fireTextChangedEvent();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ResourceName of the ResourceString.
        /// </summary>
        /// <value>The ResourceName of a ResourceString.  This is typically the full name of the <see cref="ResourceType"/> followed by .resources.  Default value is empty string.</value>
        public string ResourceName
        {
            get { return resourceName; }
            set
            {
                if (value != resourceName)
                {
                    resourceName = value;
                    _text = null;
                    fireTextChangedEvent();
                }
            }
        }

        /// <summary>
        /// Gets or sets the MessageName (key) of the ResourceString 
        /// 
        /// This is used to find the appropriate message in the resource 
        /// </summary>
        /// <value>The MessageName <see cref="ResourceName"/> of a ResourceString.  This is the Key name in the relevant resource file.  Default value is empty string.</value>
        public string MessageName
        {
            get { return messageName; }
            set
            {
                if (messageName != value)
                {
                    messageName = value;
                    _text = null;
                    fireTextChangedEvent();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if we should convert \r\n and \n literals into 
        /// end of line characters
        /// </summary>
        /// <value>
        /// If true, the message name is examined to see if it contains the keyword literal 
        /// or the content of the message is examined to see if contains formatting chars (\r\n or \n)
        /// If either are true, then the formatting will remain in the string, otherwise, if false, 
        /// the MessageName (key) is looked up with the corresponding ResourceName and ResourceType
        /// and the resource is checked to contain these formatting chars, and if they exist, they 
        /// are replaced with actual end of line chars.  Default value is true.
        /// </value>
        public bool ConvertCarriageReturnNewlineCharacters { get; set; }

        /// <summary>
        /// Gets or sets parameters that apply to the text string.
        /// </summary>
        /// <value>Parameters that apply to the text string.</value>
        public object[] Parameters
        {
            get { return parameters; }
            set
            {
                // Compared element by element with Object.Equals, so an equal but new array
                // neither clears the cached text nor raises TextChanged.
                if (!parametersAreEqual(parameters, value))
                {
                    parameters = value;
                    _text = null;
                    fireTextChangedEvent();
                }
            }
        }

        /// <summary>
        /// Gets the English text of the string.
        /// </summary>
        /// <value>Text of the string in English.</value>
        public string EnglishText
        {
            get
            {
                string text;
                CultureInfo currentCultureInfo = Thread.CurrentThread.CurrentUICulture;
                // Only the language part of the culture name matters, e.g. "en-GB" gives "en" and
                // is left alone, while "de-DE" is switched.
                string[] cultureCompleteName = currentCultureInfo.Name.Split('-');
                bool changeCulture = false;
                if (cultureCompleteName.Length > 0)
                {
                    // Case-insensitive, so "EN" counts as English. The invariant culture has an
                    // empty name, which gives "" and also switches.
                    changeCulture = string.Compare(cultureCompleteName[0], "en", true) != 0;   //RFTSVC-448
                }

                try
                {
                    if (changeCulture)
                    {
                        // Clears the cache so getText resolves again under en-US instead of
                        // returning the text already cached for the user's culture.
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en-us");
                        _text = null;
                    }
                    text = getText();
                }
                finally
                {
                    // Restores the caller's culture even if the lookup throws, and clears the
                    // cache again so the next ToString does not return the English text.
                    if (changeCulture)
                    {
                        Thread.CurrentThread.CurrentUICulture = currentCultureInfo;
                        _text = null;
                    }
                }
                return text;
            }
        }

        /// <summary>
        /// Compares this ResourceString with the passed object.
        /// </summary>
        /// <param name="obj">Object to be compared.</param>
        /// <returns>A value indicating the relative order of this text and the text of the passed object.</returns>
        public int CompareTo(object obj)
        {
            // Orders by the displayed text of the current culture, not by resource identity; a
            // null obj throws.
            return getText().CompareTo(obj.ToString());
        }

        #region Serializable Event Management
        [field:NonSerialized()]
        private event EventHandler textChanged;
        #endregion

        #region Factory Methods

        /// <summary>
        /// This method returns a ResourceString from an Exception object
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        public static ResourceString FromException(Exception exception)
        {
            return ResourceStringHelper.GetTypesResourceString("exception.resource.string", exception.Message);
        }

        /// <summary>
        /// This method returns a ResourceString from a literal string.
        /// </summary>
        /// <param name="literal"></param>
        /// <returns></returns>
        public static ResourceString FromLiteral(string literal)
        {
            return ResourceStringHelper.GetTypesResourceString("literal.resource.string", literal);
        }

        /// <summary>
        /// Equality with Empty is by type, resource and message name, so any ResourceString for
        /// "empty.string" with equal parameters counts as empty.
        /// </summary>
        public static bool IsNullOrEmpty(ResourceString resource)
        {
            return resource == null || resource == Empty;
        }

        #endregion

        /// <summary>
        /// Represents a method that will handle the TextChanged event of the ResourceString.
        /// </summary>
        public event EventHandler TextChanged
        {
            add
            {
                // Subscriptions are dropped silently when events are disabled, as on the shared
                // Empty instance.
                if (AllowEvents)
                {
                    textChanged += value;
                }
            }
            remove
            {
                textChanged -= value;
            }
        }

        /// <summary>
        /// Implicitly converts a user-defined type to a string.
        /// </summary>
        /// <param name="value">A user-defined type.</param>
        /// <returns>A string with the text of the ResourceString.</returns>
        public static implicit operator string(ResourceString value)
        {
            if (!ReferenceEquals(value, null))
            {
                return value.ToString();
            }
            return null;
        }

        private string getText()
        {
            // An empty resolved text is never cached, so it is looked up again on every call.
            if (string.IsNullOrEmpty(_text))
            {
                string text;
                try
                {
                    // Turns the two-character sequences backslash-r-backslash-n and backslash-n
                    // into real line breaks; \r\n is replaced first so it does not become a lone
                    // backslash-r plus newline.
                    text = getStringFromResourceFile();

                    // RFT 4285 -- don't convert newlines if we're using literals in the manifest because
                    //             the literals coming from the front-end already contain the proper 
                    //             line delimiter 
                    if (!MessageName.Contains("literal") && ConvertCarriageReturnNewlineCharacters)
                    {
                        // RFT 2956 -- newlines in strings don't show up as nl in IE browser. 
                        // simple fix is to replace those with a line break.
                        text = text.Replace(@"\r\n", "\r\n");
                        text = text.Replace(@"\n", "\n");
                    }
                }
                catch (Exception)
                {
                    // Any failure, including a missing resource or a bad format string, falls back
                    // to showing the raw message name.
                    text = messageName;
                }

                _text = text;
            }
            return _text;
        }

        private void fireTextChangedEvent()
        {
            textChanged?.Invoke(this, EventArgs.Empty);
        }

        private bool parametersAreEqual(object[] array1, object[] array2)
        {
            bool areEqual;
            if ((array1 != null) && (array2 != null))
            {
                areEqual = (array1.Length == array2.Length);
                if (areEqual)
                {
                    for (int i = 0; i < array1.Length; i++)
                    {
                        if (!Object.Equals(array1[i], array2[i]))
                        {
                            areEqual = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                areEqual = (array1 == null && array2 == null);
            }
            return areEqual;
        }

        private string getStringFromResourceFile()
        {
            // The key includes the current UI culture, which is why EnglishText can get a
            // different entry by switching cultures.
            var resourceStringIdentifier = new ResourceStringIdentifier(resourceType, resourceName, messageName, Thread.CurrentThread.CurrentUICulture);

            string message = String.Empty;
            if (null != resourceType.Type)
            {
                // Read under the lock; the lock below re-checks before a ResourceManager is
                // created and the entry is added.
                string cachedMessage;
                bool isCached;
                lock (_lockObject)
                {
                    isCached = _loadedStrings.TryGetValue(resourceStringIdentifier, out cachedMessage);
                }
                if (isCached)
                {
                    message = cachedMessage;
                }
                else
                {
                    lock (_lockObject)
                    {
                        if (_loadedStrings.ContainsKey(resourceStringIdentifier))
                        {
                            message = _loadedStrings[resourceStringIdentifier];
                        }
                        else
                        {
                            message = string.Empty;
                            var resourceManager = new ResourceManager(resourceName, resourceType.Type.Assembly);
                            try
                            {
                                message = resourceManager.GetString(messageName);
                                if (message == null)
                                {
                                    // A missing key throws here rather than caching null; getText
                                    // catches it and shows the message name.
                                    throwResourceException(messageName, resourceName);
                                }
                                if (!_loadedStrings.ContainsKey(resourceStringIdentifier))
                                {
                                    _loadedStrings.Add(resourceStringIdentifier, message);
                                }
                            }
                            catch (MissingManifestResourceException)
                            {
                                throwResourceException(messageName, resourceName);
                            }
                        }
                    }
                }
                // RFT 4285 -- don't convert newlines if we're using literals in the manifest because
                //             the literals coming from the front-end already contain the proper 
                //             line delimiter
                if (!MessageName.Contains("literal") && !ConvertCarriageReturnNewlineCharacters)
                {
                    // RFT 2956 -- newlines in strings don't show up as nl in IE browser. 
                    // simple fix is to replace those with a line break.
                    message = message.Replace(@"\r\n", "\r\n");
                    // Applied to the cached message on each call, so the cache always holds the
                    // unconverted resource text.
                    message = message.Replace(@"\n", "\n");
                }

                if ((parameters != null) && (parameters.Length > 0))
                {
                    // Formatting happens after caching, so the cache is shared by every parameter
                    // set. Braces in the text without parameters stay literal.
                    message = String.Format(message, parameters);
                }
            }
            return message;
        }

        private static void throwResourceException(string messageName, string resourceName)
        {
            throw new ResourceException(ResourceStringHelper.GetUtilsResourceString("resource.does.not.exist", messageName, resourceName));
        }

        protected override void DetachEvents()
        {
            // Drops all subscribers, including those of other objects that attached to this one.
            textChanged = null;
            base.DetachEvents();
        }

        /// <summary>
        /// Gets a string representation for the ResourceString.
        /// </summary>
        /// <returns>A string representation for the ResourceString.</returns>
        public override string ToString()
        {
            return getText();
        }

        /// <summary>
        /// Determines whether two ResourceString objects have the same value.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(Object obj)
        {
            if (!(obj is ResourceString))
            {
                return false;
            }

            var otherString = (ResourceString)obj;
            // Null-safe on the other side only. Parameters take part here but not in GetHashCode,
            // which still fits because equal objects share type, resource and name.
            return ((otherString.ResourceType != null) && otherString.ResourceType.Equals(resourceType.Type)) &&
                   (otherString.ResourceName == resourceName) && (otherString.MessageName == messageName) &&
                   parametersAreEqual(otherString.Parameters, parameters);
        }

        /// <summary>
        /// Returns the hash code for this ResourceString.
        /// </summary>
        /// <returns>32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            // Throws NullReferenceException when the resource type is null or cannot be resolved.
            return resourceType.Type.FullName.GetHashCode() ^ resourceName.GetHashCode() ^ messageName.GetHashCode();
        }

        /// <summary>
        /// Hides the equality.
        /// </summary>
        /// <param name="string1"></param>
        /// <param name="string2"></param>
        /// <returns></returns>
        public static bool operator ==(ResourceString string1, ResourceString string2)
        {
            var isOneNull = ReferenceEquals(string1, null);
            var isTwoNull = ReferenceEquals(string2, null);

            if (isOneNull || isTwoNull)
            {
                return (isOneNull && isTwoNull);
            }

            return string1.Equals(string2);
        }

        /// <summary>
        /// Hides the inequality.
        /// </summary>
        /// <param name="string1"></param>
        /// <param name="string2"></param>
        /// <returns></returns>
        public static bool operator !=(ResourceString string1, ResourceString string2)
        {            
            return ! (string1 == string2);
        }
    }

    /// <summary>
    /// Cache key. Equals casts without checking, so comparing with any other type throws
    /// InvalidCastException.
    /// </summary>
    internal struct ResourceStringIdentifier
    {
        private readonly SerializableType resourceType;
        private readonly string resourceName;
        private readonly string messageName;
        private readonly CultureInfo cultureInfo;

        public ResourceStringIdentifier(SerializableType resourceType, string resourceName, string messageName, CultureInfo cultureInfo)
        {
            this.resourceType = resourceType;
            this.resourceName = resourceName;
            this.messageName = messageName;
            this.cultureInfo = cultureInfo;
        }

        public override bool Equals(object obj)
        {
            var otherResourceStringIdentifier = (ResourceStringIdentifier)obj;
            return (Object.Equals(otherResourceStringIdentifier.resourceType, resourceType) &&
                    otherResourceStringIdentifier.resourceName == resourceName &&
                    otherResourceStringIdentifier.messageName == messageName &&
                    otherResourceStringIdentifier.cultureInfo.Equals(cultureInfo));
        }

        public override int GetHashCode()
        {
            // Any null field makes this throw, so a null resourceName or messageName cannot be
            // cached.
            return resourceType.GetHashCode() ^ resourceName.GetHashCode() ^ messageName.GetHashCode() ^ cultureInfo.GetHashCode();
        }
    }
}
