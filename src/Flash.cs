using System;
using System.Security;
using ComponentModel = System.ComponentModel;
using Diagnostics = System.Diagnostics;

namespace AlnoNo
{
	/// <summary>
	/// A Flash object contains properties which pertain to the Flash annotation.
	/// <para></para> 
	/// To create a Flash Annotation call Annot_AddNewAnnot on a particular page,
	/// with the last parameter 'subtype' equal to "Flash"; then call Annot_GetFlash
	/// to get the Flash object.
	/// <para></para> 
	/// To create or edit a Screen Annotation containing Flash, call Annot_GetFlash
	/// with its parent screen annotation pointer.
	/// </summary>
	 
	[SecuritySafeCritical]  public class Flash : IDisposable
	{
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
		 internal IntPtr  m_Flash;
		[ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
		 internal IntPtr  m_Toolkit;
		 [ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never),Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never)]
		 internal ToolkitWrapper  m_InternalWrapper;



		/// <summary>
		/// Create a new Flash object.
		/// <para>When you have set all values, call the AsString method to rectrieve a
		/// string representation, which you can pass to Annot_SetXMLNodeText on a</para> Flash annotation.
		/// </summary>
		 
		public Flash()
		{
			// Each Flash owns a private toolkit instance and wrapper, unlike the explorer and form
			// classes, which borrow the pointers of the document that created them.
			m_InternalWrapper = new ToolkitWrapper();
			m_Toolkit = System.IntPtr.Zero;
			Initialize();
		}
		 
		#region Deallocator

		 [Diagnostics.DebuggerBrowsable(Diagnostics.DebuggerBrowsableState.Never),ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]  private bool disposed;
		 
		void Initialize()
        {
            // The toolkit handle must exist before the XML object is requested, because the object
            // is created inside that toolkit instance.
            this.m_Toolkit = m_InternalWrapper.Int_APTK_Initialize();
            // The node name given here is the root that every property path below starts from, so
            // a property key only resolves when it begins with this same prefix.
            this.m_Flash = m_InternalWrapper.Int_APTK_GetNewXMLObject(m_Toolkit, false, "aptk:flash");
        }
		private IntPtr ToolkitPointer()
        {
            // A zero toolkit pointer means the instance was destroyed or never built, so it is
            // rebuilt on demand; this also replaces the XML object, dropping any properties set
            // earlier.
            if (this.m_Toolkit == System.IntPtr.Zero)
                Initialize();
            return this.m_Toolkit;
        }
		 /// <summary>
		/// Finalizer: releases the native toolkit instance owned by this object.
		/// </summary>
		~Flash()
        {
            // The wrapper is not disposed from the finalizer, because it may already have been
            // finalized itself.
            Dispose(false);
        }
 
		 
		/// <summary>
		/// Called when this Toolkit class is being discarded. It will run through the
		///  finalizer when a instance has never been definalized, but is actually deleted
		///  (obviously the GC.Collect does nothing in this scenario)
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);       // As we have been disposed of, the finalizer does not need to do anything
		}

		 
		 /// <summary>
		/// Internal function used to destroy the underlying toolkit instance.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			
			if (!this.disposed)
			{
				// Call the Toolkit specific cleanup routine.
				
				if (m_Toolkit != System.IntPtr.Zero)
				{
					// Only a non-zero handle is destroyed, so a second Dispose call or a failed
					// Initialize never passes a zero pointer to the native side.
					m_InternalWrapper.Int_APTK_Destroy(m_Toolkit);
				}
				// Clearing the pointer after destruction keeps later code from reusing a freed
				// native handle.
				m_Toolkit = IntPtr.Zero;

				// If disposing equals true, forcably dispose of all
				// managed resources too.
				
				if (disposing)
				{
					// Managed state is touched only when called from Dispose(), never from the
					// finalizer.
					m_InternalWrapper.Dispose();

				}
				// After disposal every property setter dereferences a null wrapper and throws
				// NullReferenceException.
				m_InternalWrapper = null;
				// Note disposing has been done.
				disposed = true;
			}
		}

		 #endregion


		/// <summary>
		/// Set the description of the multimedia
		/// </summary>
		public string Description
       {
			// Each setter writes one child node under the flash root. Setters are write-only, so
			// no value can be read back except through AsString.
			set{m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_Flash, false, "aptk:flash:description", value, "");}
		}




		/// <summary>
		/// Set the file name for the multimedia
		/// </summary>
		public string FileName
       {
			set{m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_Flash, false, "aptk:flash:filename", value, "");}
		}



		/// <summary>
		/// The flags for the SWF file.
		/// <para>Possible flags are the combination of:</para>
		/// <para>2 - Start immediately</para>
		///		On initialization, jump to the named frame or, if there is no such frame, to frame 1.  
		///		(This flag is ignored if the Start immediately flag (see above) is not set.)
		/// </summary>
		public int Flags
       {
			// The value is stored as a long and can combine several bit flags.
			set{m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_Flash, false, "aptk:flash:flags", value, "");}
		}


		/// <summary>
		/// The number of loops for the SWF file.
		/// </summary>
		public float Loop
       {
			set{m_InternalWrapper.Int_APTK_SetXMLPropertyFloat(m_Toolkit, m_Flash, false, "aptk:flash:loop", value, "");}
		}


		/// <summary>
		/// Set the play command for the Flash file.
		/// <para>Possible commans are:</para>
		/// <para>Play, Stop, Mute, Unmute, Rewind, and Resume.</para>
		/// </summary>
		public string PlayCommand
       {
			set{m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_Flash, false, "aptk:flash:playcommand", value, "");}
		}


		/// <summary>
		/// Set the rendition flags for the Flash file.
		/// <para>Possible rendition flags are:</para>
		/// <para> 1 (bit 0) - Fill Window</para>
		///		This option sets the player to the bounding dimensions of the annotation on the
		///		page. The original aspect ratio of the player might not match that rectangle.
		///		The player contents will be scaled to fit the rectangaluar widow and centered
		///		vertically and horizontally.
		/// <para> 2 (bit 1) - No user controls</para>
		/// This option hides the player's controller.
		/// <para> 4 (bit 2) - No fly-out menu</para>
		/// This option disallows access t this cntect menus.
		/// <para> 8 (bit 3) - Start playing as soon as the document is opened</para>
		/// The very first frame is displayed immediately, and the name frame sound begins
		///  playing right away. The user input is ignored until the very first frame is displayed.
		/// </summary>
		public string RenditionFlags
       {
			// These flags are numeric bits but are passed as a string, so a caller sends for
			// example "3" to combine Fill Window (1) with No user controls (2).
			set{m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_Flash, false, "aptk:flash:renditionflags", value, "");}
		}



		/// <summary>
		/// Set the flash vars for the Flash file.
		/// <para>See Flash SWF file reference for more information.</para>
		/// </summary>
		public string FlashVars
       {
			set{m_InternalWrapper.Int_APTK_SetXMLPropertyString(m_Toolkit, m_Flash, false, "aptk:flash:flashvars", value, "");}
		}


		/// <summary>
		/// Set to 1 to emit the legacy Flash objects that are compatible with Acrobat 6-9.
		/// <para>Default is 0.</para>
		/// </summary>
		public int OldStyle
       {
			set{m_InternalWrapper.Int_APTK_SetXMLPropertyLong(m_Toolkit, m_Flash, false, "aptk:flash:oldstyle", value, "");}
		}


		/// <summary>
		/// Return XML representation of this Flash object, which can be passed to 
		/// Annot_SetXMLNodeText on a Flash annotation object.
		/// </summary>		
		public string AsString()
		{
			// The native call returns a toolkit-owned string pointer, and ReturnString converts it
			// to a managed string within the same toolkit context.
			return m_InternalWrapper.ReturnString(m_Toolkit,m_InternalWrapper.Int_APTK_XMLAsString(m_Toolkit, m_Flash));
		}

	}
}
