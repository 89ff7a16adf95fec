/*
 * Holds a list of string arguments behind a property that the debugger does not display.
 */
using System.Collections.Generic;
using System.Diagnostics;
namespace LRSystemConfig {
  class TaskWorker {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] List<string> __args;
      public List<string> args{get{return __args;}set{__args=value;}}
  }
}
