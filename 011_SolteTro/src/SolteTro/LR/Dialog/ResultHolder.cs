// The wrapper KSArticleFrm serialises to JSON for its page (initCants): it holds the one result it is built with.
namespace SolteTro.LR.Dialog
{
    public class ResultHolder<T>
    {
        public T Result { get; }

        public ResultHolder(T result) { Result = result; }
    }
}
