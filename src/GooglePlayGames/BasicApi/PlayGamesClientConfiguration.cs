using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Nearby;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// An enumeration of supported recording modes. Used in conjunction with
    /// VideoCaptureMode.
    /// To interpret the values, you can reference the native classes at:
    /// https://developers.google.com/android/reference/com/google/android/gms/games/multiplayer/VideoConfiguration.html
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// Unknown is -1, which leaves 0 for SD, the lowest real level.
        /// </summary>
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3,
    }

    /// <summary>
    /// Enumeration to indicate how a video stream can be recorded.
    /// Possible values: Unknown, File, Stream
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Numbering matches the native capture modes named in the trailing notes.
        /// </summary>
        Unknown = -1, //VideoOptions.CaptureMode_Unknown
        File = 0, //VideoOptions.CaptureMode_File
        Stream = 1, //VideoOptions.CaptureMode_Stream
    }

    /// <summary>
    /// Enumeration for the video capture overlay states:
    /// Possible values: Unknown, Shown, Started, Stopped, Dimissed
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        Unknown = -1, //VideoCaptureState.CaptureOverlayState_Unknown
        /// <summary>
        /// No member has value 0, so default(VideoCaptureOverlayState) is not a named state.
        /// </summary>
        Shown = 1, //VideoCaptureState.CaptureOverlayState_Shown
        Started = 2, //VideoCaptureState.CaptureOverlayState_Started
        Stopped = 3, //VideoCaptureState.CaptureOverlayState_Stopped
        Dismissed = 4, //VideoCaptureState.CaptureOverlayState_Dismissed
    }
}
