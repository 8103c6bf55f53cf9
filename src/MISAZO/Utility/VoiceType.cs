/*
 * Declares VoiceType, nine values numbered 0 to 8, Default first.
 */
namespace MISAZO.Utility
{
    public enum VoiceType { Default = 0, Female1, Female2, Male1, Male2, Imd1, Robot1, Machine1, Machine2 };
}
