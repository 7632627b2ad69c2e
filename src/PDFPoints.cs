/*
 * Holds an array of PointF vertices, with implicit conversions to and from PointF[] that copy the
 * points element by element. The indexer returns (0,0) for an out-of-range read and ignores an
 * out-of-range write. Once InternalUseOnly has supplied a wrapper, each in-range write through the
 * indexer also sends the point to the toolkit, using the annotation and toolkit handles given to
 * the three-argument constructor.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Security.Permissions;

namespace AlnoNo
{
    // Special class used for manipulating all of the PDF Ponts.
    [SecuritySafeCritical]
    public class PDFPoints
    {
        private PointF[] m_Points;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private IntPtr m_Annot        = new IntPtr(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IntPtr m_TK          = new IntPtr(0);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        internal ToolkitWrapper m_Wrapper = null;
        /// <summary>
        /// Until this is called m_Wrapper stays null, and the indexer setter only changes the local
        /// array.
        /// </summary>
        internal void InternalUseOnly(ToolkitWrapper m_IPtr)
        {
            this.m_Wrapper = m_IPtr;
        }
        /// <summary>
        /// Creates a point array from a specific size.
        /// </summary>
        public PDFPoints(Int32 nSize)
        {
            m_Points = new PointF[nSize];
        }
        /// <summary>
        /// Creates a point array from another point array.
        /// </summary>
        public PDFPoints(PointF[] newPoints)
        {
            int NewLength = newPoints.GetLength(0);
            // An empty source gives an empty array, so Count returns 0 and every indexer read
            // returns (0,0).
            if (NewLength == 0)
            {
                m_Points = new PointF[0];
                return;
            }
            m_Points = new PointF[NewLength];
            // PointF is a struct, so later changes to the caller's array do not reach this
            // instance.
            for (int i = 0; i < NewLength; i++)
            {
                m_Points[i] = newPoints[i];
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFPoints(Int32 nSize, IntPtr pAnnotation, IntPtr pToolkit)
        {
            m_Points = new PointF[nSize];
            m_Annot = pAnnotation;
            m_TK = pToolkit;
        }
        public static implicit operator PointF[](AlnoNo.PDFPoints value)
        {
            // Elements are read through the indexer, so the result is a fresh array of the same
            // length.
            int NewSize = value.Count();
            PointF[] newPoints = new PointF[NewSize];
            for (int i = 0; i < NewSize; i++)
            {
                newPoints[i] = value[i];
            }
            return newPoints;
        }
        public static implicit operator PDFPoints(System.Drawing.PointF[] value)
        {
            return new PDFPoints(value);
        }
        public PointF this[int i]
        {
            get {
                if (i < m_Points.GetLowerBound(0) || i > m_Points.GetUpperBound(0))
                    return(new PointF(0,0));
                return(m_Points[i]);
            }
            set {
                // Writes outside the array are dropped before anything is sent to the toolkit.
                if (i < m_Points.GetLowerBound(0) || i > m_Points.GetUpperBound(0))
                    return;
                this.m_Points[i] = value;
                // Check if we have the Toolkit right here.
                if (m_Wrapper != null)
                {
                    // Coordinates go out as flat X,Y slots: point 3 writes X to slot 6 and Y to
                    // slot 7.
                    double X = value.X;
                    double Y = value.Y;
                    // Set those points in realtime
                    m_Wrapper.Int_APTK_SetPropertyFloat_Indexed(m_TK, m_Annot, i * 2, APConstants.APTK_prop_ANNOT_Vertex, (float)X);
                    m_Wrapper.Int_APTK_SetPropertyFloat_Indexed(m_TK, m_Annot, i * 2+1, APConstants.APTK_prop_ANNOT_Vertex, (float)Y);
                    // Validation runs only after both coordinates of the point have been set.
                    m_Wrapper.Int_APTK_ValidateAnnotVertices(m_TK, m_Annot);
                }
            }
        }
        public Int32 Count()
        {
            return(m_Points.GetLength(0));
        }
    }
}
