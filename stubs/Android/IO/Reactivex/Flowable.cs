// Stand-in for RxJava 2 (io.reactivex): Flowable.
namespace IO.Reactivex
{
    public class Flowable : Java.Lang.Object
    {
    }
}

namespace IO.Reactivex.Schedulers
{
    public class Schedulers : Java.Lang.Object
    {
    }
}
