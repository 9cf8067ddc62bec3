/*
 * Dialog that lists strings in a RecyclerView and reports the tapped index, taking all of its data
 * from an ICallback instead of holding any itself. OnAttach resolves the callback in one of two
 * ways. It uses the fragment whose tag NewInstance stored, or, without a tag, the host context or
 * the parent fragment. The adapter asks the callback for the row count and each row's text. The
 * view holder's click handler reports the selection and dismisses the dialog. The adapter and view
 * holder dereference the callback directly, so it has to be resolved before the list is shown.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using System;

namespace Droid.Fragments
{
    public class ListDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        private ICallback callback;
        private RecyclerView recyclerView;

        /// <summary>
        /// Bundle key for the tag of the fragment that should receive callbacks.
        /// </summary>
        private const string PARENT_FRAG_KEY = "parent-frag-key";

        /// <summary>
        /// A null tag is stored as is, and OnAttach treats null or whitespace as no tag.
        /// </summary>
        public static ListDialogFragment NewInstance(string parentFragmentTag = null)
        {
            ListDialogFragment frag = new ListDialogFragment() {
                Arguments = new Bundle()
            };
            frag.Arguments.PutString(PARENT_FRAG_KEY, parentFragmentTag);

            return frag;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Inflated with no parent because the AlertDialog supplies the container through
            // SetView.
            View view = Activity.LayoutInflater.Inflate(Resource.Layout.list_dialog, null);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetAdapter(new Adapter(this));
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));

            return new AlertDialog.Builder(Activity).SetView(view).Create();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            string tag = Arguments.GetString(PARENT_FRAG_KEY);

            if (!String.IsNullOrWhiteSpace(tag))
            {

                // The lookup uses the manager that holds this dialog, so the target must be
                // registered there under that tag. If it is missing or not an ICallback, callback
                // stays null.
                AndroidX.Fragment.App.Fragment fragment = ParentFragmentManager.FindFragmentByTag(tag);

                if (fragment != null)
                {
                    callback = fragment as ICallback;
                }
            }
            else
            {
                // Without a tag, the host context wins over the parent fragment when both
                // implement ICallback.
                if (context is ICallback)
                {
                    callback = context as ICallback;
                }
                else if (ParentFragment is ICallback)
                {
                    callback = ParentFragment as ICallback;
                }
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // Cleared so the dialog drops its reference to the host once detached.
            callback = null;
        }
        class Adapter : RecyclerView.Adapter
        {
            private readonly ListDialogFragment owner;

            public Adapter(ListDialogFragment owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Read from the callback on every query, so the row count follows the host's current
            /// data rather than a copy.
            /// </summary>
            public override int ItemCount {
                get {
                    return owner.callback.GetCount(owner);
                }
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                // The adapter position is passed straight through as the callback's index.
                var str = owner.callback.GetStringForIndex(owner, position);
                (holder as ViewHolder).Label.Text = str;
            }

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                return new ViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_dialog_item, parent, false), owner);
            }
        }

        class ViewHolder : RecyclerView.ViewHolder
        {
            public TextView Label { get; private set; }


            /// <summary>
            /// The owner is passed in so the click handler can reach its callback and dismiss it.
            /// </summary>
            public ViewHolder(View itemView, ListDialogFragment owner) : base(itemView)
            {
                Label = itemView.FindViewById<TextView>(Resource.Id.item_label);
                itemView.Click += (sender, e) => {
                    // AdapterPosition is read at click time, giving the row's current index in the
                    // adapter.
                    owner.callback.OnItemSelected(owner, AdapterPosition);
                    owner.Dismiss();
                };
            }
        }

        /// <summary>
        /// Each method receives the dialog itself, so one implementer can serve several dialogs and
        /// tell them apart.
        /// </summary>
        public interface ICallback
        {
            void OnItemSelected(ListDialogFragment dialog, int index);
            int GetCount(ListDialogFragment dialog);
            string GetStringForIndex(ListDialogFragment dialog, int index);
        }
    }
}
