/// <summary>
/// Declares user account kinds and user sex values, including an unknown option.
/// </summary>
public enum TGTUserType
{
    TGTTypeAnonymous, TGTTypeRegistered
}
public enum TGTUserSex
{
    TGTSexMale, TGTSexFemale, TGTSexUnknown
}
