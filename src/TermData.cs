/*
 * Supplies every user-facing string in Japanese or English, chosen by the static orgLang flag that
 * the static constructor sets once from the device's system language. Several strings embed Unity
 * rich-text color and italic tags, so they need text components with rich text enabled.
 */
using UnityEngine;

public class TermData {
    /// <summary>
    /// True selects the Japanese strings; it is public and static, so changing it at runtime
    /// switches every later call.
    /// </summary>
    public static bool orgLang;

    /// <summary>
    /// Runs once before the first member access; only SystemLanguage.Japanese gives true, and every
    /// other language gets English.
    /// </summary>
    static TermData(){
       if(Application.systemLanguage == SystemLanguage.Japanese){
           orgLang = true;
       }else{
           orgLang = false;
       }
    }

    public static string TermStart(){
        return orgLang ? "すたーと" : "Start";
    }

    public static string TermSelectStage() {
        return orgLang ?  "心穏やかに、難易度を選びなさい" : "Choose difficulty quietly.";
    }

    public static string TermRankAbove(int rank) {
        return orgLang ?  "現在、あなたよりも悟っている人が\n" + "<color=red>" + rank + "</color>人います。" :
            "There are <color=red>" + rank + "</color> persons \nwho realize rather than you. ";
    }

    public static string TermRankTop() {
        return orgLang ?  "あなたよりも悟っている人は\n見当たりません。" : "There is no person \nwho realized rather than you."
            ;
    }

    public static string TermRankConnect() {
        return orgLang ?  "インターネットに接続することで、\nあなたの順位がわかります。" : "Your ranking can be understood\n by accessing the Internet."
            ;
    }

    public static string TermLevel(int level, int sec) {
        return orgLang ?  " <i><color=red>" + sec + "</color>秒</i>" : 
            " <i><color=red>" + sec + "</color>sec</i>";
    }

    public static string TermPlayStart(int sec) {
        return orgLang ?  " 画面をタップしたら\n開始します。" : "Touch to Start.";
    }
    
    public static string TermPlayExplain(int sec) {
        return orgLang ?  "<color=red>" + sec + "</color>秒ちょうどにタップして\n悟りを開きましょう" :
            "Touch the screen and realize \nwhen <color=red>" + sec + "</color> second has just passed.";
    }

    public static string TermResult() {
        return orgLang ?  "結果" : "Result";
    }

    public static string TermDiff() {
        return orgLang ?  "差異" : "Diff";

    }
    public static string TermSec() {
        return orgLang ?  "秒" : "Sec";
    }

    public static string TermResultText(bool success) {
        
        // The ternaries pick only the opening color tag plus the mark or word, and the single
        // closing tag is appended after them, so both branches stay balanced.
        return (orgLang ? 
            (success ? "<color=#00FF00>○" : "<color=#FF0000>×" ) :
            (success ? "<color=#00FF00>Success!" : "<color=#FF0000>Failed...")) 
            + "</color>";
    }

    /// <summary>
    /// Builds a share message from the seconds target, the success flag and the float error in
    /// default float formatting, ending with the localized TermTitle.
    /// </summary>
    public static string TermTweet(int sec,bool clear, float diff) {
        return orgLang ? sec + "秒の悟りに挑戦し、"
            + (clear ? "悟りを開きました！": "失敗しました…") + " 誤差:" + diff
            + " 「" + TermTitle() + "」 http://games.example/zenandsatori"
        : "I tried to Zen and Satori in " + sec + "sec"
            + "," + (clear ? "then succeeded to Satori!" : "then failed...") + " Diff:" +
            diff + " \"" + TermTitle() + "\" http://games.example/zenandsatori";
    }

    public static string TermTitle() {
        return orgLang ? "悟れ！" : "Zen and Satori";
    }
}
