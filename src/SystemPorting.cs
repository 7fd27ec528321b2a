/*
 * Sends integer event codes to a Java class on Android through one static method, saveParam. Each
 * public method only picks a code.
 */
using UnityEngine;

public class SystemPorting
{
    private static string androidPkg = "college.basketball.stars.players.Game";

    public static void openMore()
    {
        sendMesseageToAndroid(7);
    }

    public static void openShare()
    {
        sendMesseageToAndroid(1);
    }

    public static void openGood()
    {
        sendMesseageToAndroid(0);
    }

    public static void openExitDialog()
    {
        sendMesseageToAndroid(2);
    }

    public static void openVideoAd()
    {
        sendMesseageToAndroid(8);
    }

    public static void openFullScreenAd()
    {
        sendMesseageToAndroid(3);
    }

    public static void openRateDialog()
    {
        sendMesseageToAndroid(6);
    }

    /// <summary>
    /// Stage events add a base to the stage number, so enterStage(12) sends 20012 and winStage(12)
    /// sends 30012. The stage must stay below 10000 to keep the ranges apart.
    /// </summary>
    public static void enterStage(int stage)
    {
        sendMesseageToAndroid(20000 + stage);
    }

    public static void winStage(int stage)
    {
        sendMesseageToAndroid(30000 + stage);
    }

    public static void loseStage(int stage)
    {
        sendMesseageToAndroid(40000 + stage);
    }

    private static void sendMesseageToAndroid(int msg)
    {
        // A new AndroidJavaClass is made for each message. The using block disposes its Java
        // reference once the call returns.
        using (AndroidJavaClass jc = new AndroidJavaClass(androidPkg))
        {
            jc.CallStatic("saveParam", msg);
        }
    }
}
