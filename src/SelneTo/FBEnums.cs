/*
 * Four option sets: sort direction, time span, image height and logging level.
 */
namespace SelneTo {

    public enum LeboardSort { HigherIsBetter, LowerIsBetter }

    public enum TimeDelay { Hour, Day, Week }

    public enum ImageHeight { x64, x128, x256, x512 }

    public enum FBLogLevel { None, Full }
}
