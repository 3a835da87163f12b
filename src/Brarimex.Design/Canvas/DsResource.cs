using System.Drawing;
using GLSharp;

namespace Brarimex.Design.Canvas
{
    /// <summary>
    /// What every canvas drawing shares: the GL context textures are made in, and the font of the
    /// text drawn on the sheet. One instance for the program.
    /// </summary>
    public class DsResource
    {
        #region Fields
        private static readonly DsResource mInstance = new DsResource();

        private Context mContext;
        private Font mFont = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
        #endregion Fields

        #region Constructor
        private DsResource()
        {
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// The canvas context; set by Initialize.
        /// </summary>
        internal Context Context
        {
            get { return this.mContext; }
        }

        internal Font Font
        {
            get { return this.mFont; }
        }
        #endregion Properties

        #region Functions
        public static DsResource GetInstance()
        {
            return mInstance;
        }

        /// <summary>
        /// Called by the scene, with its context current, once it is set to its control.
        /// </summary>
        public void Initialize(Context context)
        {
            this.mContext = context;
        }
        #endregion Functions
    }
}
