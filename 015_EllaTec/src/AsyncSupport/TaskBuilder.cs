/*
 * Wraps a TaskCompletionSource<object> in a struct so a caller can create the builder, hand out
 * its Task, run a state machine and later complete that Task with a null result or an exception.
 * Create must come first, since a default TaskBuilder holds a null completion source that GetTask,
 * SetResult and SetException would dereference.
 */
using System;
using System.Threading.Tasks;

namespace AsyncSupport
{

    /// <summary>
    /// Copies of this struct copy the reference to one completion source, so completing any copy
    /// completes the same Task.
    /// </summary>
    internal struct TaskBuilder
    {

        private TaskCompletionSource<object> completionSource;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public Task GetTask()
        {
            return completionSource.Task;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TaskBuilder Create()
        {
            TaskBuilder result = default(TaskBuilder);
            result.completionSource = new TaskCompletionSource<object>();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : weRjv2I32cIGUb31UN.GMGAEQH72SaEP4IbYP
        {
            // The ref parameter lets the state machine run in place, so changes it makes to itself
            // stay visible to the caller.
            stateMachine.wmv9aLlnW6()
        ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetResult()
        {
            // TaskCompletionSource allows one completion, so a second SetResult or SetException
            // call throws.
            completionSource.SetResult(result: (object)null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetException(Exception e)
        {
            SetTaskException(completionSource, e)
        ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() => true
    ;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() => false
    ;

        /// <summary>
        /// Casts its object arguments, so a source of another type throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTaskException(object source, object exception) => ((TaskCompletionSource<object>)source).SetException((Exception)exception)
    ;
    }
}
