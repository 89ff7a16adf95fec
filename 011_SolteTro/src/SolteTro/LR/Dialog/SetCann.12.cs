/*
 * Declares, inside the SetCann form, a delegate type taking one int and a private nested type that
 * only stores data: two strings and three ints, each exposed through a property that reads and
 * writes its own backing field with no checks or conversion.
 */
namespace SolteTro.LR.Dialog
{
    using System.Windows.Forms;

    public partial class SetCann : Form
    {
        /// <summary>
        /// Matches any method with a single int parameter and no return value.
        /// </summary>
        public delegate void dgtProess(int intProess);

        private partial class WoGe6pGrsJRCC7FV7qD
        {
            public string code
            {
                get
                {
                    return this.gqdEQriknj8;
                }
                set
                {
                    this.gqdEQriknj8 = value;
                }
            }

            /// <summary>
            /// Modifiers and Keys accept any int, including zero or negative values, since the
            /// setters do no range check.
            /// </summary>
            public int Modifiers
            {
                get
                {
                    return this.t6KEQoxHx6u;
                }
                set
                {
                    this.t6KEQoxHx6u = value;
                }
            }

            public int Keys
            {
                get
                {
                    return this.sQAEQpowtmD;
                }
                set
                {
                    this.sQAEQpowtmD = value;
                }
            }

            /// <summary>
            /// Both code and html may hold null, because the setters pass the value straight to the
            /// field.
            /// </summary>
            public string html
            {
                get
                {
                    return this.Ax5EQzNPTXc;
                }
                set
                {
                    this.Ax5EQzNPTXc = value;
                }
            }

            public int level
            {
                get
                {
                    return this.i1xE190KqoM;
                }
                set
                {
                    this.i1xE190KqoM = value;
                }
            }
        }
    }
}
