/// <summary>
/// Values shared between scenes. Service fills the host's answers; the game box starts in
/// GameStart1, so the UI type is 1 until the host says otherwise.
/// </summary>
public static class GlobalValue {
    public static bool AllSoundPlay = true;
    public static int UITypeAppear = 1;
    public static int VideoAppear;
    public static int CommentAppear;
    public static int GetNoTest_BL;
    public static int GetShowAdsLevel;
    public static int[] TheRecordNumber;
}
