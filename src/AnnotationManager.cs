using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Security.Permissions;

namespace AlnoNo
{
    /// <summary>
    /// Factory for annotation objects on one toolkit instance. InternalUseOnly must run before any
    /// method is called, because each one goes through m_InternalWrapper.
    /// </summary>
    public class AnnotationManager : IDisposable
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntPtr m_Toolkit               = new IntPtr(0);

        /// <summary>
        /// Annotation manager handle, used only by FindByID and GetAt; the other methods pass the
        /// toolkit handle instead.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntPtr m_AnnotManager          = new IntPtr(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ToolkitWrapper m_InternalWrapper = null;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool disposed = false;
        /// <summary>
        /// Handle of -1 passed to Count, where the property read needs an object pointer but no
        /// annotation applies.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IntPtr FakePointer = new IntPtr(-1);
        public AnnotationManager()
        {
            // Always throws, so every instance must be built with a toolkit pointer.
            throw (new ArgumentException("Object must be created from Toolkit instance", "AnnotationManager"));
        }
        public AnnotationManager(IntPtr ToolkitPtr)
        {
            m_Toolkit = ToolkitPtr;
        }
        internal void InternalUseOnly(ToolkitWrapper m_IPtr)
        {
            // The manager handle is taken from the wrapper here. Until this runs, FindByID and
            // GetAt would pass a zero handle.
            m_InternalWrapper = m_IPtr;
            // Also set the Annotation manager
            m_AnnotManager = m_IPtr.GetAnnotManager();
        }
        ~AnnotationManager()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(Boolean disposing)
        {
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }
        /// <summary>
        /// Adds a region to be marked as highlighted.  Use the Vertices parameter to modify
        /// the size and location of the highlighted region.
        /// </summary>
        /// <param name="Page">1 BASED PAGE NUMBER (!!!!!!!)</param>
        /// <param name="Vertices">PointF Array, 4 XY pairs of points made with sharp, 
        /// right angles that form an outline around the highlighted area. The vertices
        /// do not have to be in sequential order.</param>
        /// <param name="BorderColor">Color of the Border (as a Hex String)</param>
        /// <param name="Name">Friendly name that can be used to search for the annotation later on</param>
        /// <returns>Annotation Object Representing Highlight</returns>
        public Annotation AddHighlight(Int32 Page, PointF[] Vertices, String BorderColor = "#FFFF00", String Name="")
        {
            // Vertices must not be null, because GetLength would throw. An empty array skips the
            // native call and returns null.
            int Entries = Vertices.GetLength(0);
            if (Entries > 0)
            {
                // The points are flattened into x,y pairs. For example, 4 points become 8 floats:
                // x0,y0,x1,y1,and so on.
                float[] TmpVertices = new float[Entries*2];
                for (int i = 0; i < Entries; i++)
                {
                    TmpVertices[i*2]   = Vertices[i].X;
                    TmpVertices[i*2+1] = Vertices[i].Y;
                }
                // The point count, not the float count, is passed alongside the flattened array. A
                // zero handle from native code becomes a null return.
                IntPtr Annot = m_InternalWrapper.Int_APTK_AddHighlight(m_Toolkit, false,Page, TmpVertices, Entries, BorderColor, Name);
                if (Annot == (IntPtr)0)
                    return(null);
                Annotation Ani = new Annotation(m_Toolkit);
                Ani.InternalUseOnly(m_InternalWrapper, Annot);
                return (Ani);
            }
            return(null);
        }
        /// <summary>
        /// Adds a region to be marked as Struck Out.  Use the Vertices parameter to modify
        /// the size and location of the highlighted region.
        /// </summary>
        /// <param name="Page">1 BASED PAGE NUMBER (!!!!!!!)</param>
        /// <param name="Vertices">PointF Array, 4 XY pairs of points made with sharp, 
        /// right angles that form an outline around the highlighted area. The vertices
        /// do not have to be in sequential order.</param>
        /// <param name="BorderColor">Color of the Border (as a Hex String)</param>
        /// <param name="Name">Friendly name that can be used to search for the annotation later on</param>
        /// <returns>Annotation Object Representing Highlight</returns>
        public Annotation AddStrikeout(Int32 Page, PointF[] Vertices, String BorderColor = "#FF0000", String Name="")
        {
            // Same flattening and empty-array rule as AddHighlight; only the native call and the
            // default colour differ.
            int Entries = Vertices.GetLength(0);
            if (Entries > 0)
            {
                float[] TmpVertices = new float[Entries*2];
                for (int i = 0; i < Entries; i++)
                {
                    TmpVertices[i*2]   = Vertices[i].X;
                    TmpVertices[i*2+1] = Vertices[i].Y;
                }
                IntPtr Annot = m_InternalWrapper.Int_APTK_AddStrikeout(m_Toolkit, false,Page, TmpVertices, Entries, BorderColor, Name);
                if (Annot == (IntPtr)0)
                    return(null);
                Annotation Ani = new Annotation(m_Toolkit);
                Ani.InternalUseOnly(m_InternalWrapper, Annot);
                return(Ani);
            }
            return(null);
        }
        /// <summary>
        /// Adds a region to be marked as Underlined.  Use the Vertices parameter to modify
        /// the size and location of the highlighted region.
        /// </summary>
        /// <param name="Page">1 BASED PAGE NUMBER (!!!!!!!)</param>
        /// <param name="Vertices">PointF Array, 4 XY pairs of points made with sharp, 
        /// right angles that form an outline around the highlighted area. The vertices
        /// do not have to be in sequential order.</param>
        /// <param name="BorderColor">Color of the Border (as a Hex String)</param>
        /// <param name="Name">Friendly name that can be used to search for the annotation later on</param>
        /// <returns>Annotation Object Representing Highlight</returns>
        public Annotation AddUnderline(Int32 Page, PointF[] Vertices, String BorderColor = "#00FF00", String Name="")
        {
            // Same flattening and empty-array rule as AddHighlight; only the native call and the
            // default colour differ.
            int Entries = Vertices.GetLength(0);
            if (Entries > 0)
            {
                float[] TmpVertices = new float[Entries*2];
                for (int i = 0; i < Entries; i++)
                {
                    TmpVertices[i*2]   = Vertices[i].X;
                    TmpVertices[i*2+1] = Vertices[i].Y;
                }
                IntPtr Annot = m_InternalWrapper.Int_APTK_AddUnderline(m_Toolkit, false,Page, TmpVertices, Entries, BorderColor, Name);
                if (Annot == (IntPtr)0)
                    return(null);
                Annotation Ani = new Annotation(m_Toolkit);
                Ani.InternalUseOnly(m_InternalWrapper, Annot);
                return(Ani);
            }
            return(null);
        }
        /// <summary>
        ///Add an Annotation Caret in the shape of a "Lowercase v" annotation 
        /// is centered around.
        /// </summary>
        /// <param name="Page">1 BASED PAGE NUMBER (!!!!!!!)</param>
        /// <param name="LLX">X Coordinate of the Lower Left corner of the Rectangle the
        /// Annotation is centered around.</param>
        /// <param name="LLY">Y Coordinate of the Lower Left corner of the Rectangle the
        /// Annotation is centered around.</param>
        /// <param name="BorderColor">Color of the Border (as a Hex String)</param>
        /// <param name="Name">Friendly name that can be used to search for the annotation later on</param>
        public Annotation AddCaret(Int32 Page, double LLX, double LLY, double Width, double Height,
            String BorderColor = "#0000FF", String Name="")
        {
            // The double arguments are narrowed to float, so precision beyond float is lost before
            // the native call.
            IntPtr Annot = m_InternalWrapper.Int_APTK_AddCaret(m_Toolkit, false, Page, (float)LLX, (float)LLY, (float)Width, (float)Height, BorderColor, Name);
            if (Annot == (IntPtr)0)
                return(null);
            Annotation Ani = new Annotation(m_Toolkit);
            Ani.InternalUseOnly(m_InternalWrapper, Annot);
            return(Ani);
        }
        /// <summary>
        /// Add a freeform "straight line" annotation. Use the Vertices parameter to modify the
        /// size/location of the line.
        /// </summary>
        /// <param name="Page">1 BASED PAGE NUMBER (!!!!!!!)</param>
        /// <param name="Vertices">PointF Array, 2 XY pairs of points while draw the line through.</param>
        /// <param name="BorderColor">Color of the Border (as a Hex String)</param>
        /// <param name="FillColor">Color of the internal Area of the Object(as a Hex String)</param>
        /// <param name="LineThickness">Thickly of both the Border and Line.</param>
        /// <param name="LineStyle">Style of the Line.</param>
        /// <param name="Start">Sets the start of the Line</param>
        /// <param name="End">Sets the end of the Line</param>
        /// <param name="Name">Friendly name that can be used to search for the annotation later on</param>
        public Annotation AddLine(Int32 Page, PointF[] Vertices, String BorderColor="#000000", String FillColor = "#FFFFFF", 
            double LineThickness = 1.0, AnnotationLineStyle LineStyle = AnnotationLineStyle.Solid, 
            AnnotationLineEndType Start = AnnotationLineEndType.None, 
            AnnotationLineEndType End = AnnotationLineEndType.None, String Name="")
        {
            // Exactly two points are required; any other count returns null without calling native
            // code.
            int Entries = Vertices.GetLength(0);
            if (Entries == 2)
            {
                float[] TmpVertices = new float[Entries*2];
                for (int i = 0; i < Entries; i++)
                {
                    TmpVertices[i*2]   = Vertices[i].X;
                    TmpVertices[i*2+1] = Vertices[i].Y;
                }
                // No count is passed for a line, so the native side relies on the fixed four
                // floats. The enums go across as their integer values.
                IntPtr Annot = m_InternalWrapper.Int_APTK_AddLine(m_Toolkit, false, Page, TmpVertices, 
                    Name, 
                    BorderColor, 
                    FillColor, 
                    (float)LineThickness, 
                    System.Convert.ToInt32(LineStyle),
                    System.Convert.ToInt32(Start),
                    System.Convert.ToInt32(End));
                if (Annot == (IntPtr)0)
                    return(null);
                Annotation Ani = new Annotation(m_Toolkit);
                Ani.InternalUseOnly(m_InternalWrapper, Annot);
                return(Ani);
            }
            return(null);
        }
        /// <summary>
        /// Adds a freeform polygon to the page.</summary>
        /// <param name="Page">1 BASED PAGE NUMBER (!!!!!!!)</param>
        /// <param name="Vertices">PointF Array, 2 XY pairs of points while draw the line through.</param>
        /// <param name="BorderColor">Color of the Border (as a Hex String)</param>
        /// <param name="FillColor">Color of the internal Area of the Object(as a Hex String)</param>
        /// <param name="LineThickness">Thickly of both the Border and Line.</param>
        /// <param name="LineStyle">Style of the Line.</param>
        /// <param name="Name">Friendly name that can be used to search for the annotation later on</param>
        public Annotation AddPolygon(Int32 Page, PointF[] Vertices, String BorderColor="#000000", String FillColor = "#FFFFFF", 
            double LineThickness = 1.0, AnnotationLineStyle LineStyle = AnnotationLineStyle.Solid, String Name="")
        {
            // Any non-empty point list is accepted here; this method does not check for a minimum
            // such as three points.
            int Entries = Vertices.GetLength(0);
            if (Entries > 0)
            {
                float[] TmpVertices = new float[Entries*2];
                for (int i = 0; i < Entries; i++)
                {
                    TmpVertices[i*2]   = Vertices[i].X;
                    TmpVertices[i*2+1] = Vertices[i].Y;
                }
                // The argument order here (name before the colours) differs from the highlight
                // calls, so keep it matched to the native signature.
                IntPtr Annot = m_InternalWrapper.Int_APTK_AddPolygon(m_Toolkit, false, Page, TmpVertices, Entries,
                    Name, 
                    BorderColor, 
                    FillColor, 
                    (float)LineThickness, 
                    System.Convert.ToInt32(LineStyle));
                if (Annot == (IntPtr)0)
                    return(null);
                Annotation Ani = new Annotation(m_Toolkit);
                Ani.InternalUseOnly(m_InternalWrapper, Annot);
                return(Ani);
            }
            return(null);
        }
        /// <summary>
        /// Add a freeform "straight line" annotation. Use the Vertices parameter to modify the
        /// size/location of the line.
        /// </summary>
        /// <param name="Page">1 BASED PAGE NUMBER (!!!!!!!)</param>
        /// <param name="Vertices">PointF Array, 2 XY pairs of points while draw the line through.</param>
        /// <param name="BorderColor">Color of the Border (as a Hex String)</param>
        /// <param name="FillColor">Color of the internal Area of the Object(as a Hex String)</param>
        /// <param name="LineThickness">Thickly of the Border and Line.  Width is "thickness*-0.5 to thickness*+0.5"</param>
        /// <param name="LineStyle">Style of the Line.</param>
        /// <param name="Start">Sets the start of the Line</param>
        /// <param name="End">Sets the end of the Line</param>
        /// <param name="Name">Friendly name that can be used to search for the annotation later on</param>
        public Annotation AddPolyline(Int32 Page, PointF[] Vertices, String BorderColor="#000000", String FillColor = "#FFFFFF", 
            double LineThickness = 1.0, AnnotationLineStyle LineStyle = AnnotationLineStyle.Solid, 
            AnnotationLineEndType Start = AnnotationLineEndType.Open, 
            AnnotationLineEndType End = AnnotationLineEndType.Open, String Name="")
        {
            // Same flattening as the other point-based methods; an empty array returns null.
            int Entries = Vertices.GetLength(0);
            if (Entries > 0)
            {
                float[] TmpVertices = new float[Entries*2];
                for (int i = 0; i < Entries; i++)
                {
                    TmpVertices[i*2]   = Vertices[i].X;
                    TmpVertices[i*2+1] = Vertices[i].Y;
                }
                // LineThickness is passed as a double here, whereas every other method casts it to
                // float first.
                IntPtr Annot = m_InternalWrapper.Int_APTK_AddPolyline(m_Toolkit, false, Page, TmpVertices, Entries, 
                    Name, 
                    BorderColor, 
                    FillColor, 
                    LineThickness, 
                    System.Convert.ToInt32(LineStyle),
                    System.Convert.ToInt32(Start),
                    System.Convert.ToInt32(End));
                if (Annot == (IntPtr)0)
                    return(null);
                Annotation Ani = new Annotation(m_Toolkit);
                Ani.InternalUseOnly(m_InternalWrapper, Annot);
                return(Ani);
            }
            return(null);
        }
        /// <summary>
        /// Add a freeform circle shaped annotation.  
        /// </summary>
        /// <param name="Page">1 BASED PAGE NUMBER (!!!!!!!)</param>
        /// <param name="LLX">X Coordinate of the Lower Left corner of the Rectangle the
        /// Annotation is centered around.</param>
        /// <param name="LLY">Y Coordinate of the Lower Left corner of the Rectangle the
        /// Annotation is centered around.</param>
        /// <param name="BorderColor">Color of the Border (as a Hex String)</param>
        /// <param name="FillColor">Color of the internal Area of the Object(as a Hex String)</param>
        /// <param name="LineThickness">Thickly of the Border.  Marking beyond the frame of the
        /// Rectangle are clipped off.  The border is centered around the vertices, increasing
        /// the thickness of the border will clip more of the artwork.</param>
        /// <param name="LineStyle">Style of the Line.</param>
        /// <param name="Name">Friendly name that can be used to search for the annotation later on</param>
        public Annotation AddCircle(Int32 Page, double LLX, double LLY, double Width, double Height,
            String BorderColor="#000000", String FillColor = "#FFFFFF", 
            double LineThickness = 1.0, AnnotationLineStyle LineStyle = AnnotationLineStyle.Solid, String Name="")
        {
            // Position and size are narrowed to float. The argument order is name, border colour,
            // fill colour, thickness, style.
            IntPtr Annot = m_InternalWrapper.Int_APTK_AddCircle(m_Toolkit, false, Page, (float)LLX, (float)LLY, (float)Width, (float)Height,
                Name, 
                BorderColor, 
                FillColor, 
                (float)LineThickness, 
                System.Convert.ToInt32(LineStyle));
            if (Annot == (IntPtr)0)
                return(null);
            Annotation Ani = new Annotation(m_Toolkit);
            Ani.InternalUseOnly(m_InternalWrapper, Annot);
            return(Ani);
        }
        /// <summary>
        /// Add a freeform square shaped annotation.  
        /// </summary>
        /// <param name="Page">1 BASED PAGE NUMBER (!!!!!!!)</param>
        /// <param name="LLX">X Coordinate of the Lower Left corner of the Rectangle the
        /// Annotation is centered around.</param>
        /// <param name="LLY">Y Coordinate of the Lower Left corner of the Rectangle the
        /// Annotation is centered around.</param>
        /// <param name="BorderColor">Color of the Border (as a Hex String)</param>
        /// <param name="FillColor">Color of the internal Area of the Object(as a Hex String)</param>
        /// <param name="LineThickness">Thickly of the Border.  Marking beyond the frame of the
        /// Rectangle are clipped off.  The border is centered around the vertices, increasing
        /// the thickness of the border will clip more of the artwork.</param>
        /// <param name="LineStyle">Style of the Line.</param>
        /// <param name="Name">Friendly name that can be used to search for the annotation later on</param>
        public Annotation AddSquare(Int32 Page, double LLX, double LLY, double Width, double Height,
            String BorderColor="#000000", String FillColor = "#FFFFFF", 
            double LineThickness = 1.0, AnnotationLineStyle LineStyle = AnnotationLineStyle.Solid, String Name="")
        {
            // Same argument layout as AddCircle; only the native shape call differs.
            IntPtr Annot = m_InternalWrapper.Int_APTK_AddSquare(m_Toolkit, false, Page, (float)LLX, (float)LLY, (float)Width, (float)Height,
                Name, 
                BorderColor, 
                FillColor, 
                (float)LineThickness, 
                System.Convert.ToInt32(LineStyle));
            if (Annot == (IntPtr)0)
                return(null);
            Annotation Ani = new Annotation(m_Toolkit);
            Ani.InternalUseOnly(m_InternalWrapper, Annot);
            return(Ani);
        }
        /// <summary>
        /// Adds a textbox that the user can edit text direclty into.
        /// </summary>
        /// <param name="Page">1 BASED PAGE NUMBER (!!!!!!!)</param>
        /// <param name="LLX">X Coordinate of the Lower Left corner of the Rectangle the Annotation
        /// takes up.</param>
        /// <param name="LLY">Y Coordinate of the Lower Left corner of the Rectangle the Annotation
        /// takes up.</param>
        /// <param name="Contents">Text that will display on the Page</param>
        /// <param name="BorderColor">Color of the Border (as a Hex String)</param>
        /// <param name="FillColor">Color of the internal Area of the Object(as a Hex String)</param>
        /// <param name="LineThickness">Thickly of the Border.</param>
        /// <param name="LineStyle">Style of the Line.</param>
        /// <param name="Name">Friendly name that can be used to search for the annotation later on</param>
        public Annotation AddFreeText(Int32 Page, double LLX, double LLY, double Width, double Height, String Contents,
            String BorderColor="#000000", String FillColor = "#FFFFFF", 
            double LineThickness = 1.0, AnnotationLineStyle LineStyle = AnnotationLineStyle.Solid, String Name="")
        {
            // Contents is passed last, after the style; the other arguments follow the AddCircle
            // order.
            IntPtr Annot = m_InternalWrapper.Int_APTK_AddFreeText(m_Toolkit, false, Page, (float)LLX, (float)LLY, (float)Width, (float)Height,
                Name, 
                BorderColor, 
                FillColor, 
                (float)LineThickness, 
                System.Convert.ToInt32(LineStyle),
                Contents);
            if (Annot == (IntPtr)0)
                return(null);
            Annotation Ani = new Annotation(m_Toolkit);
            Ani.InternalUseOnly(m_InternalWrapper, Annot);
            return(Ani);
        }
        /// <summary>
        /// Find an annotation by its ID.  All annotations have an ID number that is auto generated 
        /// by the Toolkit.  This function is mostly for digging around the file to see what all is there,
        /// but not normally used in standard implementations.  Since the Toolkit ID is different than the Friendly
        /// Name of the annotation, it make make document editing complex.</summary>
        /// <param name="ID">Automatically Generated Toolkit ID</param>
        public Annotation FindByID(Int64 ID)
        {
            String Value = "";

            // Selector 3261 looks up by ID with page -1. The Int64 ID is converted to Int32, and
            // Convert.ToInt32 throws OverflowException for values outside the Int32 range.
            IntPtr Annot = m_InternalWrapper.Int_APTK_GetAnnotation(m_AnnotManager, Value, APConstants.APTK_prop_ANNOT_I_FindAnnotationByID, -1, System.Convert.ToInt32(ID));
            if (Annot == (IntPtr)0)
                return(null);
            Annotation Ani = new Annotation(m_Toolkit);
            Ani.InternalUseOnly(m_InternalWrapper, Annot);
            return(Ani);
        }
        /// <summary>
        /// Gets the annotation, 0 Based, at the current loaded index.  Index's are assigned
        /// in z-order.</summary>
        /// <param name="Index">0 Based index.</param>
        public Annotation GetAt(Int32 Index)
        {

            // The empty string is passed because the lookup needs a value argument; index lookups
            // don't use it.
            String Value = "";

            // Selector 3263 looks up by index among the annotations already loaded, so call Load
            // first. An index out of range gives a zero handle and a null return.
            IntPtr Annot = m_InternalWrapper.Int_APTK_GetAnnotation(m_AnnotManager, Value, APConstants.APTK_prop_ANNOT_I_FindAnnotationByIndex, -1, Index);
            if (Annot == (IntPtr)0)
                return(null);
            Annotation Ani = new Annotation(m_Toolkit);
            Ani.InternalUseOnly(m_InternalWrapper, Annot);
            return(Ani);
        }
        /// <summary>
        /// Counts the number of annotations loaded from the current file.
        /// </summary>
        public Int32 Count()
        {
            // The count is read as a short property on the placeholder handle and widened to
            // Int32.
            return (m_InternalWrapper.Int_APTK_GetPropertyShort(m_Toolkit, FakePointer, APConstants.APTK_prop_ANNOT_I_Count));
        }
        /// <summary>
        /// Deletes annotations using the specific filter.  You may filter by Page, Annotation Name, Type of
        /// Annotation, etc.
        /// </summary>
        public Int32 Delete(AnnotationFilter Key, String Value, Int32 Page = -1)
        {
            // A page of -1 is the default. The returned integer comes straight from the native
            // call.
            return (m_InternalWrapper.Int_APTK_DeleteAnnotations(m_Toolkit, false, System.Convert.ToInt32(Key), Value, System.Convert.ToInt32(Page)));
        }
        /// <summary>
        /// Loads annotations using the sepcific filter.  You may filter by Page, Annotation Name, Type of
        /// Annotation, etc.
        /// </summary>
        public Int32 Load(AnnotationFilter Key, String Value, Int32 Page = -1)
        {
            // Load fills the set that Count and GetAt read from, so it must run before either of
            // them.
            return (m_InternalWrapper.Int_APTK_LoadAnnotations(m_Toolkit, false, System.Convert.ToInt32(Key), Value, System.Convert.ToInt32(Page)));
        }
    }
}
