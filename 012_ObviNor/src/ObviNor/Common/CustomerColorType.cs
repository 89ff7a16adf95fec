/*
 * Holds a colorIndex and colorName pair as a mutable object, and SystemPara.CustomerTypeList keeps
 * a list of these objects. Each construction first calls Bootstrap.Bootstrapper.LboFbCvzWmwnq
 * through InitializeDefaults.
 */
namespace ObviNor.Common
{
    using System.Runtime.CompilerServices;

    public class CustomerColorType
    {
        private string colorIndexValue;
        private string colorNameValue;

        /// <summary>
        /// Kept as a string with no parsing or range check, so empty, null or non-numeric text is
        /// stored as given.
        /// </summary>
        public string colorIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.colorIndexValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this.colorIndexValue = value;
        }

        /// <summary>
        /// Like colorIndex, no check ties the name to the index, and both start as null.
        /// </summary>
        public string colorName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.colorNameValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this.colorNameValue = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomerColorType()
        {
            InitializeDefaults();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDefaults()
        {
            Bootstrap.Bootstrapper.LboFbCvzWmwnq();
        }
    }
}
