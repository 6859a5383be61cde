using System;

/// <summary>
/// Non-generic, so observed values of any type can be held through one interface. Value is typed as
/// object, so value types are boxed when read.
/// </summary>
public interface IObservableValue
{
    /// <summary>
    /// Returns the current value of this observable property
    /// </summary>
    object Value { get; }

    /// <summary>
    /// Returns TRUE if the value has been changed since the last
    /// frame
    /// </summary>
    bool HasChanged { get; }
}

/// <summary>
/// Delegate definitions handling ObservableProperty.OnValueChanged events
/// </summary>
/// <typeparam name="T">The data type of the value being observed</typeparam>
/// <param name="sender">The object raising the event</param>
/// <param name="value">The new value</param>
[dfEventCategory( "Properties" )]
public delegate void ValueChangedEventHandler<T>( object sender, T value );
