// Stand-in for the Android platform: android.text's TextWatcher (told after each change of a TextView's text) and
// the Editable it gets.
namespace Android.Text
{
    public interface IEditable : Android.Runtime.IJavaObject
    {
        int Length();

        IEditable Replace(int st, int en, string text);
    }

    public interface ITextWatcher : Android.Runtime.IJavaObject
    {
        void AfterTextChanged(IEditable s);
    }
}
