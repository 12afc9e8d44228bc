/*
 * Integer-backed enumerations used by the lucky-draw program and its Model, ResourceCache and UI
 * namespaces. They contain no logic, and every member has an explicit value, so stored or compared
 * numbers do not change if members are reordered.
 */
namespace Obremex.LuckyDraw
{
    public enum DragType : int
    {
        /// <summary>
        /// After Out and In, the remaining eight values name the four edges and four corners.
        /// </summary>
        Out = 0,
        In = 1,
        Left = 2,
        Top = 3,
        Right = 4,
        Bottom = 5,
        LeftTop = 6,
        RightTop = 7,
        LeftBottom = 8,
        RightBottom = 9,
    }

    public enum GenerateType : int
    {
        Result = 0,
        Show = 1,
    }

    public enum GoalStatus : int
    {
        Prepare = 0,
        New = 1,
        Confirm = 2,
        Cancel = 3,
        Append = 4,
        Deleted = 5,
        /// <summary>
        /// Winning is 10, not 6, so the values are not contiguous and casts from integers must not
        /// assume they are.
        /// </summary>
        Winning = 10,
    }

    public enum LIShowType : int
    {
        No = 0,
        Once = 1,
        Always = 2,
    }

    public enum LuckyRunStatus : int
    {
        None = 0,
        Plan = 1,
        Running = 2,
        Stop = 3,
        Over = 4,
    }

    public enum MusicPlayAction : int
    {
        Prepare = 0,
        Play = 1,
        Pause = 2,
        Resume = 3,
        AddVolume = 4,
        ReduceVolume = 5,
        Mute = 6,
    }

    public enum TaskAction : int
    {
        None = 0,
        UpdateCache = 1,
        SaveResult = 2,
    }
}

namespace Obremex.LuckyDraw.Model
{
    public enum LogType : int
    {
        Result = 0,
        System = 1,
    }
}

namespace Obremex.LuckyDraw.ResourceCache
{
    public enum Status : int
    {
        None = 0,
        Cached = 1,
        ShouldBeDispose = 2,
    }
}

namespace Obremex.LuckyDraw.UI
{
    public enum GdiScence : int
    {
        Screen = 0,
        Cache = 1,
        Result = 2,
    }
}
