using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Values start at 1, so a default zero matches no visibility.
    /// </summary>
    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2
    }

    public interface IEventsClient
    {
        /// <summary>
        /// Results arrive asynchronously. The status should be checked before the event list is
        /// used.
        /// </summary>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);
        /// <summary>
        /// The source chooses between the cache and a network-only read. The callback gets the
        /// status and the single event.
        /// </summary>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Reports incremental change in the player's progress towards the
        /// event with the given id. This <code>Increment()</code> method
        /// can be called without needing to first load the
        /// <code>Event</code> being incremented, such as when an app
        /// is operating in the background. If this method is called while the
        /// app is forgrounded, the client will attempt to locally increment
        /// the event value so that the UI does not need to be refreshed.
        /// <para>
        /// Because the server stores the increment, not the actual number of steps,
        /// you should be careful to avoid incrementing any event more than the actual
        /// number of steps taken. e.g. if you accidentally double submit the step 5 event,
        /// the server can't tell, so it will let you grant the player 10 steps.
        /// </para>
        /// </summary>
        /// <param name="eventId">Identifier of the event to increment.</param>
        /// <param name="stepsToIncrement">Number of steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
