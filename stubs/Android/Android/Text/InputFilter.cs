// Stand-in for the Android platform: android.text's IInputFilter and the InputTypes flags.
using System;

namespace Android.Text
{
    /// <summary>
    /// Android's InputTypes also has number and phone classes, missing here.
    /// </summary>
    public interface IInputFilter : Android.Runtime.IJavaObject
    {
        Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        TextFlagCapCharacters = 4096,
        TextFlagCapWords = 8192,
        TextFlagCapSentences = 16384,
        TextFlagAutoCorrect = 32768,
        TextFlagMultiLine = 131072,
    }
}
