namespace UnityEngine.Analytics
{
    // Enum to describe the relationship of boolean rules in a trigger.
    public enum TriggerBool
    {
        /// <summary>
        /// All, Any and None decide whether every rule, at least one rule or no rule must pass.
        /// </summary>
        All,
        Any,
        None,
    }

    // Enum to indicate which Monobehavior lifecycle event triggers an analytics event.
    public enum TriggerLifecycleEvent
    {
        /// <summary>
        /// None means no lifecycle event fires the analytics event.
        /// </summary>
        None,
        Awake,
        Start,
        OnEnable,
        OnDisable,
        OnApplicationPause,
        OnApplicationUnpause,
        OnDestroy,
    }

    // Enum to define the different operators that can be used with value testing.
    public enum TriggerOperator
    {
        /// <summary>
        /// The two IsBetween operators test against a range, so they need two values where the
        /// others need one.
        /// </summary>
        Equals,
        DoesNotEqual,
        IsGreaterThan,
        IsGreaterThanOrEqualTo,
        IsLessThan,
        IsLessThanOrEqualTo,
        IsBetween,
        IsBetweenOrEqualTo,
    }

    // Enum to define the fire conditions of an event trigger.
    public enum TriggerType
    {
        /// <summary>
        /// Lifecycle ties firing to the values listed in TriggerLifecycleEvent.
        /// </summary>
        Lifecycle,
        External,
        Timer,
        ExposedMethod
    }
}
