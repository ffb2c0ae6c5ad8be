/*
 * Keyed bool and int behaviour values with setters. The getters take an optional input object that
 * defaults to null.
 */
using System;
using Phoenix.Core;

namespace Phoenix.Core
{
    public interface IPhxBehaviours
    {
        Boolean BoolBehaviourForKey(String key, Object input = null);

        void SetBoolBehaviourForKey(String key, Boolean value);

        Int32 IntBehaviourForKey(String key, Object input = null);

        void SetIntBehaviourForKey(String key, Int32 value);
    }
}
