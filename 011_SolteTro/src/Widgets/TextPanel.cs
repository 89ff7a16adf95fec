using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Drawing;
using Microsoft.VisualBasic;
using System.Windows.Forms;


namespace Widgets
{
	/// <summary>
	/// Holds the caption, font, area and enabled flag of one on-screen text element. Nothing here
	/// draws, validates or raises change events; a new instance starts with a null caption and
	/// font, an empty area and enabled false.
	/// </summary>
	internal class TextPanel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TextPanel()
		{
		}




        //
        // 构造函数
        //
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextPanel(string Caption, Font Font1, Rectangle Rectangle1)
		{

            this.caption = Caption;
            this.font = Font1;
            this.bounds = Rectangle1;
        }


		    //
        // 标题属性
        //
        public string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The cast succeeds for null, so an unset caption comes back as null rather than
                // an empty string.
                return (string)(caption);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                caption = value;
            }

        }
		    //
        // 字体属性
        //
        [System.Runtime.CompilerServices.SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Font GetFont()
		{
			// Returns the same Font object that was set, so disposing it elsewhere affects this
			// holder too.
			return (Font)(font);
		}
		[System.Runtime.CompilerServices.SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFont(Font value)
		{
			font = value;

		}


		    //
        // 区域属性
        //
        [System.Runtime.CompilerServices.SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rectangle GetBounds()
		{
			return bounds;
		}
		[System.Runtime.CompilerServices.SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBounds(Rectangle value)
		{
			bounds = value;
		}

        [System.Runtime.CompilerServices.SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetEnabled()
		{
			return enabled;
		}

		[System.Runtime.CompilerServices.SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEnabled(bool value)
		{
			enabled = value;
		}

		


		/// <summary>
        ///   标题
        /// </summary>
        private object caption;
		   /// <summary>
        ///  字体
        /// </summary>
        private object font;
		/// <summary>
        ///   区域
        /// </summary>
        private Rectangle bounds;
        /// <summary>
        /// Only the parameterless default sets this, so it stays false until SetEnabled(true) is
        /// called.
        /// </summary>
        private bool enabled;
	}
}
