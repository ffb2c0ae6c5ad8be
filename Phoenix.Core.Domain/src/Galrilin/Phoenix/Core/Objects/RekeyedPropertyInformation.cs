using System;
using System.Reflection;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// Class we'll use for maintaining the information regarding a rekeyed property.
    /// For example if we have a Tag that needs to be rekeyed because it is a porperty
    /// on an object that gets rekeyed.
    /// </summary>
    public class RekeyedPropertyInformation
    {
        /// <summary>
        /// Object we need to rekey
        /// </summary>
        private object objectToRekey;

        /// <summary>
        /// Typed as MemberInfo so it can describe either a field or a property of ObjectToRekey.
        /// </summary>
        private MemberInfo memberInfo;

        /// <summary>
        /// Construct our information.
        /// </summary>
        /// <param name="objectToRekey">Object we must rekey</param>
        /// <param name="memberInfo">Information regarding the member we need to set</param>
        public RekeyedPropertyInformation(object objectToRekey, MemberInfo memberInfo)
        {
            // Both values are stored as given without null checks and never change after
            // construction.
            this.objectToRekey = objectToRekey;
            this.memberInfo = memberInfo;
        }

        /// <summary>
        /// Get the object we need to rekey
        /// </summary>
        public object ObjectToRekey
        {
            get { return objectToRekey;}
        }

        /// <summary>
        /// Get the information regarding the member we need to set.
        /// </summary>
        public MemberInfo MemberInfo
        {
            get { return memberInfo; }
        }
    }
}
