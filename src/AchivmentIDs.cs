/*
 * Holds fifteen string constants, CAR1 through CAR15, each named for unlocking one car and typed
 * to match the string ID that reportAchivmentComplete takes; being const, their values are fixed
 * at compile time.
 */
using System;

public class AchivmentIDs
{
    public const String CAR1_UNLOCKED = "";
    public const String CAR2_UNLOCKED = "";
    public const String CAR3_UNLOCKED = "";
    public const String CAR4_UNLOCKED = "";
    public const String CAR5_UNLOCKED = "";
    public const String CAR6_UNLOCKED = "";
    public const String CAR7_UNLOCKED = "";
    public const String CAR8_UNLOCKED = "";
    public const String CAR9_UNLOCKED = "";
    public const String CAR10_UNLOCKED = "";
    public const String CAR11_UNLOCKED = "";
    public const String CAR12_UNLOCKED = "";
    public const String CAR13_UNLOCKED = "";
    public const String CAR14_UNLOCKED = "";
    public const String CAR15_UNLOCKED = "";
}
