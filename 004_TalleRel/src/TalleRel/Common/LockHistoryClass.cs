/*
 * Guards critical sections with one static monitor shared by all callers; LockFlagEnter and
 * LockFlagExit must be paired on the same thread.
 */
using System.Collections.Concurrent;
using System.Threading;

namespace TalleRel.Common
{
    public class LockHistoryClass
    {
        static object objLock = new object();
        public static void LockFlagEnter()
        {

            Monitor.Enter(objLock);
        }
        public static void LockFlagExit()
        {
            Monitor.Exit(objLock);
        }
        public static bool LockFlagTryEnter()
        {

            bool lockFlag = false;
            bool falseFlag;
            try
            {
                // Timeout -1 waits indefinitely; the finally block releases the lock again, so a
                // true result means it was free, not held.
                lockFlag=Monitor.TryEnter(objLock, -1);

                if (!lockFlag)
                {
                    return falseFlag = false;
                }
                else {
                    return falseFlag= true;
                }
            }
            finally
            {
                if (lockFlag)
                {
                    Monitor.Exit(objLock);
                }
            }
        }
        
    }
   
}
