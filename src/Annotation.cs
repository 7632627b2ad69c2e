using System;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security;

namespace AlnoNo
{
	/// <summary>
	/// Thin managed view over a native annotation handle. Every property reads or writes through
	/// the toolkit on each access, and nothing is cached on the managed side, so values always
	/// reflect the document's current state.
	/// </summary>
	[SecuritySafeCritical]
	public class Annotation : IDisposable
	{
		/// <exclude />
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IntPtr m_AnnotManager;

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal IntPtr m_Toolkit;

		/// <exclude />
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal IntPtr m_Annotation;

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ToolkitWrapper m_InternalWrapper;

		/// <exclude />
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool disposed = false;

		/// <exclude />
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal System.IntPtr FakePointer = new System.IntPtr(-1);


        /// <exclude />
        public Annotation()
		{
			// The parameterless constructor always throws, so instances can only come from the
			// toolkit, which supplies the native pointers through InternalUseOnly.
			throw new System.ArgumentException("Object must be created from Toolkit instance", "Annotation");
		}

		/// <exclude />
		public Annotation(IntPtr ToolkitPtr)
		{
			// Only the toolkit pointer is stored here. The object cannot be used until
			// InternalUseOnly supplies the wrapper and annotation handle, because every property
			// dereferences the wrapper.
			m_Toolkit = ToolkitPtr;
		}

		/// <exclude />
		internal void InternalUseOnly(ToolkitWrapper m_IPtr, System.IntPtr zField)
		{
			m_InternalWrapper = m_IPtr;
			m_Annotation = zField;
			// The result of this read of property 3276 is discarded. The Vertices getter reads the
			// same code as the count of stored coordinate values.
			m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Vertices);
			// The manager handle comes from the wrapper, not from the annotation. Delete passes it
			// to the native call.
			m_AnnotManager = m_IPtr.GetAnnotManager();
		}

		/// <exclude />
		~Annotation()
		{
			// Finalizer calls Dispose(false)
			Dispose(false);
		}

		//Implement IDisposable.
		/// <summary>
		///     <para>
		/// Marks the object as disposed and suppresses its finalization.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// none.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// Calling Dispose() is optional; the finalizer makes the same call.
		/// </para>
		/// </remarks>
		public void Dispose()
		{
			// Dispose of the managed and unmanaged resources.
			Dispose(true);

			// Tell the GC that the Finalize process no longer needs
			// to be run for this object.
			System.GC.SuppressFinalize(this);
		}


		/// <exclude />
		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if(!this.disposed)
			{
				// Only the flag is recorded. No native handle is released, so the annotation stays
				// in the document after disposal, and a second call has no further effect.
				this.disposed = true;			
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the LLX coordinate in PDF user space.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// double representing the LLX coordinate in PDF user space.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// Coordinates are in PDF user space. 72 pixels = 1 inch.
		///</para>
		/// 	<para>
		/// The coordinate system of each page has its origin (0,0) at the lower left.
		///</para>
		/// 	<para>
		/// The increased X axis is to the right.<br> </br>
		/// The increased Y axis is upward.
		/// </para>
		///     <para>
		/// 	  </para>
		///</remarks>

		public double LLX
		{
			get
			{
				// The toolkit stores this as a float, so a double round-trips at single precision:
				// setting 100.1 reads back as about 100.09999847.
				return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_X);
			}
			set
			{
				// The cast to float keeps about seven significant digits, and values beyond float
				// range become infinity.
				m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_X, (float)value);
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the LLY coordinate in PDF user space.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// double representing the LLY coordinate in PDF user space.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// Coordinates are in PDF user space. 72 pixels = 1 inch.
		///</para>
		/// 	<para>
		/// The coordinate system of each page has its origin (0,0) at the lower left.
		///</para>
		/// 	<para>
		/// The increased X axis is to the right.<br> </br>
		/// The increased Y axis is upward.
		/// </para>
		///     <para>
		/// 	  </para>
		///</remarks>

		public double LLY
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Y);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Y, (float)value);
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the width in PDF user space, typically in 1/72 inch units.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// The width of the object, in PDF user space.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// Coordinates are in PDF user space. 72 pixels = 1 inch.
		///</para>
		/// 	<para>
		/// The coordinate system of each page has its origin (0,0) at the lower left.
		///</para>
		/// 	<para>
		/// The increased X axis is to the right.
		/// </para>
		///     <para>
		/// 	  </para>
		///</remarks>

		public double Width
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Width);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Width, (float)value);
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the height in PDF user space, typically in 1/72 inch units.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// The height of the object, in PDF user space.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// Coordinates are in PDF user space. 72 pixels = 1 inch.
		///</para>
		/// 	<para>
		/// The coordinate system of each page has its origin (0,0) at the lower left.
		///</para>
		/// 	<para>
		/// The increased Y axis is upward.
		/// </para>
		///</remarks>

		public double Height
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Height);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Height, (float)value);
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the annotation's name.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// A String representing the name.
		/// </returns>
		/// <remarks>
		/// 	<para>If a PDF annotation has no name, the annotation ID may be used to operate on it.
		///</para>
		///</remarks>

		public String Name
		{
			get
			{
				// The returned pointer is read as a UTF-16 string up to its terminator. A zero
				// pointer gives null.
				return Marshal.PtrToStringUni(m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Name));
			}
			set
			{
				// The false argument is passed unchanged by every string setter in this class.
				m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_Annotation, APConstants.APTK_prop_ANNOT_Name, value);
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the Contents of the annotation as a String.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// A String representing the Contents.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// For Text, Line, Square, and Circle annotations the Contents value is a text comment.
		///</para>
		/// 	<para>
		/// For Highlight, Underline, and Strikeout annotations the Contents value indicates a marked-up region.
		///</para>
		/// 	<para>
		/// For FreeText annotations the Contents value is a text string representing the field, which is displayed by default differently 
		/// to that of Text comments.
		///</para>
		///</remarks>

		public String Contents
		{
			get
			{
				return Marshal.PtrToStringUni(m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Contents));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_Annotation, APConstants.APTK_prop_ANNOT_Contents, value);
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the border color.  This is an HTML format using web colors, in the form of "#RGB" or "RRGGBB" (with '#' as a
		///first character) or in the form of a name recognized by HTML, such as "red" or "green" (In this case, a '#' character should
		///not be used)
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// A String representing the border color.
		/// </returns>

		public String BorderColor
		{
			get
			{
				return Marshal.PtrToStringUni(m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Color));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_Annotation, APConstants.APTK_prop_ANNOT_Color, value);
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the background of the annotation.
		///This is an HTML format using web colors, in the form of "#RGB" or "RRGGBB" (with '#' as a
		///first character) or in the form of a name recognized by HTML, such as "red" or "green" (In this case, a '#' character should
		///not be used)
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// A String representing the fill color.
		/// </returns>

		public String FillColor
		{
			get
			{
				return Marshal.PtrToStringUni(m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_IColor));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_Annotation, APConstants.APTK_prop_ANNOT_IColor, value);
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the color of the text.  This is an HTML format using web colors, in the form of "#RGB" or "RRGGBB" (with '#' as a
		///first character) or in the form of a name recognized by HTML, such as "red" or "green" (In this case, a '#' character should
		///not be used)
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// A String representing the text color.
		/// </returns>

		public String TextColor
		{
			get
			{
				return Marshal.PtrToStringUni(m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_TextColor));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_Annotation, APConstants.APTK_prop_ANNOT_TextColor, value);
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the font name used with FreeText annotation.  Use standard font names
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// A String representing the font name.
		/// </returns>

		public String Font
		{
			get
			{
				return Marshal.PtrToStringUni(m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_FontName));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_Annotation, APConstants.APTK_prop_ANNOT_FontName, value);
			}
		}

		/// <summary>
		///     <para>
		/// get/set the subject of an annotation
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// A String representing the subject.
		/// </returns>

		public String Subject
		{
			get
			{
				return Marshal.PtrToStringUni(m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Subject));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_Annotation, APConstants.APTK_prop_ANNOT_Subject, value);
			}
		}

		/// <summary>
		///     <para>
		/// get/set the Author of the annotation
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// A String representing the author.
		/// </returns>

		public String Author
		{
			get
			{
				return Marshal.PtrToStringUni(m_InternalWrapper.Int_APTK_GetPropertyString(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Author));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyString(m_Toolkit, false, m_Annotation, APConstants.APTK_prop_ANNOT_Author, value);
			}
		}

		/// <summary>
		///     <para>
		/// get/set the font size in points used with FreeText annotation
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// double representing the font size in points.
		/// </returns>

		public double FontSize
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_FontSize);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_FontSize, (float)value);
			}
		}

		/// <summary>
		///     <para>
		/// get/set the thickness in points of the border line.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// double representing the border line thickness in points.
		/// </returns>

		public double LineThickness
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_LineThickness);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_LineThickness, (float)value);
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the opacity.  A value between 0.0 and 1.0.  A value of 0.0 indicates a completely transparent state, and 1.0 an opaque state.  
		///A value of 0.5 is semi-transparency. 
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// double representing the opacity.
		/// </returns>

		public double Opacity
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Opacity);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyFloat(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Opacity, (float)value);
			}
		}	

		/// <summary>
		///     <para>
		/// Gets/sets the border.  This is of type AnnotationLineStyle
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// AnnotationLineStyle representing the current/new border.
		/// </returns>

		public AnnotationLineStyle LineStyle
		{
			get
			{
				// The stored integer is cast without a range check, so a value outside
				// AnnotationLineStyle comes back as an unnamed enum value.
				return (AnnotationLineStyle)m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_LineStyle);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_LineStyle, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the line end type at the start of the line.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// AnnotationLineEndType representing the start of the line.
		/// </returns>

		public AnnotationLineEndType Start
		{
			get
			{
				// Start and End share property 3275 and differ only by index. True converts to 1
				// and selects the start; false converts to 0 and selects the end.
				return (AnnotationLineEndType)m_InternalWrapper.Int_APTK_GetPropertyLong_Indexed(m_Toolkit, m_Annotation, Convert.ToInt32(true), APConstants.APTK_prop_ANNOT_LineButtType);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong_Indexed(m_Toolkit, m_Annotation, Convert.ToInt32(true), APConstants.APTK_prop_ANNOT_LineButtType, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the line end type at the end of the line.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// AnnotationLineEndType representing the end of the line.
		/// </returns>

		public AnnotationLineEndType End
		{
			get
			{
				return (AnnotationLineEndType)m_InternalWrapper.Int_APTK_GetPropertyLong_Indexed(m_Toolkit, m_Annotation, Convert.ToInt32(false), APConstants.APTK_prop_ANNOT_LineButtType);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong_Indexed(m_Toolkit, m_Annotation, Convert.ToInt32(false), APConstants.APTK_prop_ANNOT_LineButtType, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// get/set freetext annotation intent.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// FreeTextIntent representing the intent.
		/// </returns>

		public FreeTextIntent Intent
		{
			get
			{
				return (FreeTextIntent)m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Intent);
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Intent, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// get/set annotation flags.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// int representing the annotation flags.
		/// </returns>

		public int Flags
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Flags);
			}
			set
			{
				// The flag bits are passed through as given, with no check on which bits are set.
				m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Flags, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the page number where this annotation is located.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// int representing the page number.
		/// </returns>

		public int PageNumber
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_PageNumber);
			}
			set
			{
				// Changing the page makes the toolkit return a new annotation handle, which
				// replaces the stored one. All later calls on this object use the new handle.
				m_Annotation = m_InternalWrapper.Int_APTK_SetAnnotationPageNumber(m_Toolkit, m_Annotation, Convert.ToInt32(value));
			}
		}

		/// <summary>
		///     <para>
		/// Gets the annotation's unique ID.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing the unique id.
		/// </returns>

		public long ID
		{			
			get
			{				
				return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_ID);
			}									
		}

		/// <summary>
		///     <para>
		/// Gets the ID of the parent annotation.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing the parent ID.
		/// </returns>

		public long ParentID
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_ParentID);
			}
		}

		/// <summary>
		///     <para>
		/// Gets the ID of the popup annotation.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// long representing the popup ID.
		/// </returns>

		public long PopupID
		{
			get
			{
				return m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_PopupID);
			}
		}

		/// <summary>
		///     <para>
		/// Get the annotation type.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// AnnotationType representing the annotation type.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// This can be used to find the type of an annotation that is given by a user.
		///</para>
		///</remarks>

		public AnnotationType Type
		{
			get
			{
				return (AnnotationType)m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Type);
			}
		}

		/// <summary>
		///     <para>
		/// Gets/sets the annotation vertices.  The vertices are returned as a class type.  This allows easy set/get of a non type specific (point) vertices.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// PDFPoints representing the list of vertices.
		/// </returns>
		/// <remarks>
		/// 	<para>
		/// Coordinates are in PDF user space. 72 pixels = 1 inch.
		///</para>
		/// 	<para>
		/// The coordinate system of each page has its origin (0,0) at the lower left.
		///</para>
		/// 	<para>
		/// The increased X axis is to the right.<br> </br>
		/// The increased Y axis is upward.
		/// </para>
		///</remarks>

		public PDFPoints Vertices
			{
				get
				{

				// Property 3276 holds the number of stored coordinate values, with X and Y counted
				// separately, so 6 means three points.
				int lVerticeCount = m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Vertices);					
				// When no vertices are stored, the getter returns a one-element array holding
				// (0,0) rather than an empty list. That array is not linked to the annotation.
				if (lVerticeCount == 0)
				{
					PointF[] pts1 = new PointF[1];
					return new PDFPoints(pts1);
				}
				// Integer division drops a trailing unpaired value, so 5 stored values give two
				// points.
				PDFPoints pts = new PDFPoints(lVerticeCount / 2, m_Annotation, m_Toolkit);								
				pts.InternalUseOnly(m_InternalWrapper);
					
				// j walks the flat coordinate list while i walks points: slot 2i holds X and slot
				// 2i+1 holds Y.
				int j = 0; 
				for(int i = 0; i < lVerticeCount/2; i++)
				{

					float horValue = m_InternalWrapper.Int_APTK_GetPropertyFloat_Indexed(m_Toolkit, m_Annotation, j++, APConstants.APTK_prop_ANNOT_Vertex);				
					float verValue = m_InternalWrapper.Int_APTK_GetPropertyFloat_Indexed(m_Toolkit, m_Annotation, j++, APConstants.APTK_prop_ANNOT_Vertex);
					PointF temp = new PointF(horValue, verValue);
					pts[i] = temp;
				}
					return pts;
				}

			set
			{
				// Only these types accept vertices. For any other type, assignment returns
				// silently and changes nothing.
				AnnotationType lType = this.Type;
				if (lType != AnnotationType.Polygon && lType != AnnotationType.PolyLine && lType != AnnotationType.Line && lType != AnnotationType.Highlight && lType != AnnotationType.Underline && lType != AnnotationType.StrikeOut && lType != AnnotationType.FreeText)
				{
					return;
				}	
				long lSize = value.Count();
				// Empty inputs are rejected silently, and the existing vertices stay in place.
				if (lSize == 0)
				{			
					return;
				}
				if (lType == AnnotationType.Highlight || lType == AnnotationType.Underline || lType == AnnotationType.StrikeOut)
				{
					// Highlight, Underline and StrikeOut need whole groups of four points, so 4 or
					// 8 points pass and 6 do not.
					if (lSize % 4 != 0)
					{						
						return;
					}
				}
				// FreeText accepts 2, 3 or 4 points.
				if (lType == AnnotationType.FreeText && lSize != 3 && lSize != 4 && lSize != 2)
				{					
					return;
				}

				// Existing vertices are removed before the new count is written, so the indexed
				// writes below start from an empty list.
				this.m_InternalWrapper.Int_APTK_RemoveAnnotationVertices(m_Toolkit, m_Annotation);

				// Two values are stored per point, so 4 points store a count of 8.
				m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Vertices, Convert.ToInt32(lSize * 2));				
				int j = 0;
					
				for(int i = 0; i < lSize; i++)
				{
					float tempX, tempY;
					tempX = value[i].X;
					tempY = value[i].Y;
					// X and Y are written to alternating slots, in the same order the getter reads
					// them back.
					m_InternalWrapper.Int_APTK_SetPropertyFloat_Indexed(m_Toolkit, m_Annotation, j++, APConstants.APTK_prop_ANNOT_Vertex, tempX);
					m_InternalWrapper.Int_APTK_SetPropertyFloat_Indexed(m_Toolkit, m_Annotation, j++, APConstants.APTK_prop_ANNOT_Vertex, tempY);					
				}

				// The toolkit checks the vertex list only after every value has been written. Its
				// result is not inspected here.
				m_InternalWrapper.Int_APTK_ValidateAnnotVertices(m_Toolkit, m_Annotation);
			}
		}

		/// <summary>
		///     <para>
		/// Set or get the locked state of an annotation.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// true if the annotation is locked.
		/// </returns>

		public bool Locked
		{
			get
			{
				return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Locked));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, m_Annotation, APConstants.APTK_prop_ANNOT_Locked, Convert.ToInt32(value));
			}
		}


		/// <summary>
		///     <para>
		/// Removes the annotation from the current document.  If you have an instance of this object, and then call it's delete function
		/// 	  </para>
		///     <para>
		/// the annotation is removed from the document.  However, the class instance is not destroyed.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// none.
		/// </returns>

		public void Delete()
		{
			// The annotation is removed through the manager handle. This object keeps its handle
			// afterwards, so later property calls still use that handle.
			m_InternalWrapper.Int_APTK_DeleteAnnotationObject(this.m_AnnotManager, this.m_Annotation);
		}

		/// <summary>
		///     <para>
		/// Get the position, size and open state of the annotation's popup.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns an ErrorCode.  Zero (0) indicates success, less than zero indicates an error.
		///</returns>

		public long GetPopupInfo(ref double LLX, ref double LLY, ref double Width, ref double Height, ref bool IsOpen)
		{
			// The native side reports the open state as an int, and any nonzero value converts to
			// true.
			int nIsOpen = 0;
			// Only the annotation handle is passed, unlike the property calls, which also pass the
			// toolkit pointer.
			long retVal = m_InternalWrapper.Int_APTK_GetPopupInfo(this.m_Annotation, ref LLX, ref LLY, ref Width, ref Height, ref nIsOpen);
			IsOpen = Convert.ToBoolean(nIsOpen);
			return retVal;
		}

		/// <summary>
		///     <para>
		/// Set the position, size and open state of the annotation's popup.
		/// 	  </para>
		/// </summary>
		/// <returns>
		/// Returns an ErrorCode.  Zero (0) indicates success, less than zero indicates an error.
		///</returns>

		public long SetPopupInfo(double LLX, double LLY, double Width, double Height, bool IsOpen)
		{
			// True is passed as 1 and false as 0.
			return m_InternalWrapper.Int_APTK_SetPopupInfo(this.m_Annotation, LLX, LLY, Width, Height, Convert.ToInt32(IsOpen));
		}
	}
}
