/*
 * Hosts a COM ActiveX control inside a Windows Forms AxHost so .NET code can call it as an
 * ordinary control. AxHost calls AttachInterfaces to cast the live ActiveX object to its dispatch
 * interface and store it in ocx. Every public property and method then checks ocx, throws
 * InvalidActiveXStateException while it is null, and otherwise forwards the call and its arguments
 * unchanged. CreateSink registers a multicaster object on the control's event connection point,
 * and DetachSink releases that registration through the saved cookie.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxFaceDetectionControlLib
{
    
    /// <summary>
    ///Support class for the AxFaceDetectionControl control
    ///</summary>
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{e79e2820-ccd3-41f9-ad61-e749f935341d}")]
    public class AxFaceDetectionControl : AxHost
    {
        /// <summary>
        /// Stays null until AttachInterfaces succeeds. Because that cast's failure is swallowed, a
        /// failed attach leaves it null, and each member below then throws
        /// InvalidActiveXStateException rather than a NullReferenceException.
        /// </summary>
        private FaceDetectionControlLib._DFaceDetectionControl ocx = null;
        /// <summary>
        /// Built in CreateSink and handed to the connection point as the sink object for the
        /// control's event interface.
        /// </summary>
        private AxFaceDetectionControlEventMulticaster eventMulticaster = null;
        /// <summary>
        /// Handle for the event connection made in CreateSink. If CreateSink failed it remains
        /// null, and the Disconnect call in DetachSink then throws inside its own try block, where
        /// the exception is ignored.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie = null;

    #region Constructor
        /// <summary>
        /// The GUID passed to the base constructor matches the Clsid attribute on the class, and
        /// AxHost uses it to create the ActiveX instance. The delegate lets AxHost's About command
        /// reach the forwarding AboutBox method below.
        /// </summary>
        public AxFaceDetectionControl() : base("e79e2820-ccd3-41f9-ad61-e749f935341d")
        {
            this.SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(this.AboutBox));
        }
    #endregion

    #region Public Properties
        /// <summary>
        /// Hidden serialization stops the designer from writing this value into generated form
        /// code, so it has to be assigned at run time once the ActiveX instance exists. DispId 14
        /// ties the property to the control's dispatch member.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(14)]
        public virtual System.String LicenseKey {
            get {
                // This guard catches access before AttachInterfaces has stored the interface, for
                // example before the control is created. The exception records the member name and
                // that a property read was attempted.
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("LicenseKey", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LicenseKey;
            }
            set {
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("LicenseKey", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LicenseKey = value;
            }
        }

        /// <summary>
        /// Follows the same guarded pass-through pattern as LicenseKey. The five boolean flags use
        /// DispIds 22 to 26, and each is read from and written to the control directly, with no
        /// copy kept in this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(22)]
        public virtual System.Boolean EnableFrontalFace {
            get {
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableFrontalFace", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableFrontalFace;
            }
            set {
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableFrontalFace", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableFrontalFace = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(23)]
        public virtual System.Boolean EnableProfileFace {
            get {
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableProfileFace", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableProfileFace;
            }
            set {
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableProfileFace", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableProfileFace = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(24)]
        public virtual System.Boolean EnableTiltedFrontalFace {
            get {
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableTiltedFrontalFace", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableTiltedFrontalFace;
            }
            set {
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableTiltedFrontalFace", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableTiltedFrontalFace = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(25)]
        public virtual System.Boolean EnableTiltedProfileFace {
            get {
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableTiltedProfileFace", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableTiltedProfileFace;
            }
            set {
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableTiltedProfileFace", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableTiltedProfileFace = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(26)]
        public virtual System.Boolean EnableEqualizeHistogram {
            get {
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableEqualizeHistogram", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.EnableEqualizeHistogram;
            }
            set {
                if((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("EnableEqualizeHistogram", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.EnableEqualizeHistogram = value;
            }
        }
    #endregion
    
    #region Public Methods
        /// <summary>
        /// Also reached through the About delegate registered in the constructor. It throws in the
        /// same way if the control has not been attached.
        /// </summary>
        public virtual void AboutBox()
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// The path string goes to the control unchanged, and the int it returns is passed straight
        /// back. The wrapper does not check that the path is null-free or that the file exists.
        /// </summary>
        public virtual int CountFaces(string imageFile)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CountFaces", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CountFaces(imageFile);
        }

        /// <summary>
        /// The scale value is not validated or stored here. Any double, including zero or a
        /// negative number, reaches the control as is.
        /// </summary>
        public virtual void SetScaleFactor(Double scale)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetScaleFactor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetScaleFactor(scale);
        }

        public virtual void SetMinNeighbors(int neighbors)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetMinNeighbors", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetMinNeighbors(neighbors);
        }

        /// <summary>
        /// Width and height are forwarded in that order. The wrapper does not compare them with the
        /// values given to SetMaxSize, so any consistency check is left to the control.
        /// </summary>
        public virtual void SetMinSize(int cx, int cy)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetMinSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetMinSize(cx, cy);
        }

        public virtual void SetMaxSize(int cx, int cy)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetMaxSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetMaxSize(cx, cy);
        }

        public virtual void SetSaveResults(string imageFile)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetSaveResults", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSaveResults(imageFile);
        }

        public virtual void SetFrontalFaceCascade(string cascadeFile)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetFrontalFaceCascade", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetFrontalFaceCascade(cascadeFile);
        }

        public virtual void SetProfileFaceCascade(string cascadeFile)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetProfileFaceCascade", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetProfileFaceCascade(cascadeFile);
        }

        /// <summary>
        /// The wrapper keeps no detection settings of its own, so it has nothing local to reset.
        /// The call is forwarded as is.
        /// </summary>
        public virtual void SetDefaults()
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetDefaults", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDefaults();
        }

        /// <summary>
        /// The coordinates are 16-bit, so callers holding int values must cast them. A value such
        /// as 40000 is outside the short range of -32768 to 32767 and cannot be passed unchanged.
        /// </summary>
        public virtual void Add2BlackList(short iX, short iY, short iWidth, short iHeight)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("Add2BlackList", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Add2BlackList(iX, iY, iWidth, iHeight);
        }

        public virtual void ClearBlackList()
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ClearBlackList", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearBlackList();
        }

        /// <summary>
        /// The count is returned as a short. The index getters below also take short indices and do
        /// no range checking here, so the control decides what happens with an index outside its
        /// range.
        /// </summary>
        public virtual short DetectedRectGetCount()
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DetectedRectGetCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetectedRectGetCount();
        }

        /// <summary>
        /// Each rectangle getter is a separate COM call. Reading all four values for n rectangles
        /// therefore takes 4 × n calls plus one call for the count.
        /// </summary>
        public virtual short DetectedRectGetX(short iIndex)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DetectedRectGetX", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetectedRectGetX(iIndex);
        }

        public virtual short DetectedRectGetY(short iIndex)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DetectedRectGetY", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetectedRectGetY(iIndex);
        }

        public virtual short DetectedRectGetWidth(short iIndex)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DetectedRectGetWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetectedRectGetWidth(iIndex);
        }

        public virtual short DetectedRectGetHeight(short iIndex)
        {
            if((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DetectedRectGetHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetectedRectGetHeight(iIndex);
        }
    #endregion
        
        /// <summary>
        /// Any exception while building the sink or connecting it is swallowed. The control still
        /// loads, but no event connection exists and cookie stays null.
        /// </summary>
        protected override void CreateSink()
        {
            try {
                this.eventMulticaster = new AxFaceDetectionControlEventMulticaster(this);
                // Passes this.ocx as the event source, so it depends on AttachInterfaces having
                // already stored the interface.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(FaceDetectionControlLib._DFaceDetectionControlEvents));
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// Releases the event connection through the saved cookie. Any failure, including the case
        /// where no cookie was created, is ignored.
        /// </summary>
        protected override void DetachSink()
        {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception) {
            }
        }
        
        /// <summary>
        /// GetOcx returns the underlying ActiveX object. If casting it to the dispatch interface
        /// fails, the error is ignored and ocx stays null.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try {
                this.ocx = ((FaceDetectionControlLib._DFaceDetectionControl)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
    }
}

namespace AxFaceDetectionControlLib
{
    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, and no class
    /// interface is generated. The instance keeps a reference to the wrapper that created it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxFaceDetectionControlEventMulticaster : FaceDetectionControlLib._DFaceDetectionControlEvents
    {
        private AxFaceDetectionControl parent;

        public AxFaceDetectionControlEventMulticaster(AxFaceDetectionControl parent)
        {
            this.parent = parent;
        }
    }
}
