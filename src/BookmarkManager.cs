using System.ComponentModel;
using System;

namespace AlnoNo
{
	/// <summary>
	/// Represents the Bookmark object with the properties that can be set for the pdf documents bookmarks.
	/// </summary>
	public class BookmarkManager : IDisposable
	{
		/// <summary>
		/// Selector codes passed to the engine calls below to pick the lookup, insert mode or
		/// property. They must match the values the engine expects and must not be renumbered.
		/// </summary>
		private const int BOOKMARK_BY_TITLE = 3296;
		private const int BOOKMARK_BY_ID = 3297;
		private const int INSERT_AFTER = 3303;
		private const int INSERT_BEFORE = 3304;
		private const int ADD_CHILD = 3305;
		private const int MAKE_ROOT = 3306;
		private const int FIRST_BOOKMARK = 3311;
		private const int BOOKMARK_EXPANDED = 3312;
		private const int BOOKMARK_COPY_BOOKMARKS = 3313;
		private const int BOOKMARK_HAS_ROOT = 3315;
		private const int NEW_BOOKMARK = 3316;
		private const int BOOKMARK_HAS_BOOKMARKS = 3317;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal IntPtr m_Toolkit = new IntPtr();

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal IntPtr m_BookmarkManager = new IntPtr();

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal ToolkitWrapper m_InternalWrapper;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private bool disposed;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		internal IntPtr FakePointer = new IntPtr(-1);

		/// <summary>
	/// Constructor for the Bookmark object.
	/// </summary>
	public BookmarkManager()
	{
		// Always throws. Instances come only from the IntPtr constructor followed by
		// InternalUseOnly.
		throw new ArgumentException("Object must be created from Toolkit instance", "AnnotationManager");
	}

	/// <summary>
	/// Constructor for the Bookmark object.
	/// </summary>
	/// <param name="ToolkitPtr">The pointer to the Toolkit object.</param>
	public BookmarkManager(System.IntPtr ToolkitPtr)
	{
		// Only the toolkit handle is set here. The wrapper and manager handle stay unset until
		// InternalUseOnly, and any member used before that throws NullReferenceException.
		m_Toolkit = ToolkitPtr;
	}

	/// <summary>
	/// Do not use this method, for internal engine use only. To prevent compiler warnings.
	/// </summary>
	/// <param name="m_IPtr">Pointer to engine object.</param>
	internal void InternalUseOnly(ToolkitWrapper m_IPtr)
	{
		// The wrapper is shared, not created, so this class never disposes it.
		m_InternalWrapper = m_IPtr;
		// Lookups and inserts go through this manager handle, while the document-level properties
		// use m_Toolkit.
		m_BookmarkManager = m_IPtr.GetBookmarkManager();
	}

	// managed destructor
		~BookmarkManager()
		{
			Dispose(false);
		}

		/// <summary>
		/// Disposer method for the bookmark manager object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposer method for the bookmark manager object.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// Disposal only sets the flag. No native handle is destroyed here, since the toolkit
			// handle was supplied by the caller.
			if (!this.disposed)
			{
				disposed = true;
			}
		}

		/// <summary>
		/// Whether the document has a root
		/// </summary>
		public bool HasRoot
		{
			get
			{
				// Document-level properties are addressed by the toolkit handle with a zero object
				// pointer. A nonzero long reads as true.
				return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, new IntPtr(0), BOOKMARK_HAS_ROOT));
			}
		}

		/// <summary>
		/// Whether the document has bookmarks in it
		/// </summary>
		public bool HasBookmarks
		{
			get
			{
				return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, new IntPtr(0), BOOKMARK_HAS_BOOKMARKS));
			}
		}

		/// <summary>
		/// Whether to copy the bookmarks from the document being edited to the one being created
		/// </summary>
		public bool CopyBookmarks
		{
			get
			{
				return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, new IntPtr(0), BOOKMARK_COPY_BOOKMARKS));
			}
			set
			{
				// Convert.ToInt32 on a bool gives 1 or 0.
				m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, new IntPtr(0), BOOKMARK_COPY_BOOKMARKS, Convert.ToInt32(value));
			}
		}

		/// <summary>
		/// Whether the bookmarks are expanded
		/// </summary>
		public bool Expanded
		{
			get
			{
				return Convert.ToBoolean(m_InternalWrapper.Int_APTK_GetPropertyLong(m_Toolkit, new IntPtr(0), BOOKMARK_EXPANDED));
			}
			set
			{
				m_InternalWrapper.Int_APTK_SetPropertyLong(m_Toolkit, new IntPtr(0), BOOKMARK_EXPANDED, Convert.ToInt32(value));
			}
		}

		/// <summary>
		/// Returns the first Bookmark object.
		/// </summary>
		/// <returns>The first bookmark object</returns>
		public Bookmark GetFirst()
		{
			// A zero handle means no bookmark, and it is reported as null rather than as an
			// exception.
			IntPtr bookmark = m_InternalWrapper.Int_APTK_GetBookmark(m_BookmarkManager, new IntPtr(0), "", FIRST_BOOKMARK, 0);

			if (bookmark == new IntPtr(0))
			{
				return null;
			}
			else
			{
				// Each successful call wraps the handle in a new Bookmark. Finding the same
				// bookmark twice gives two distinct instances sharing one native handle.
				Bookmark returnBookmark = new Bookmark(m_Toolkit);
				returnBookmark.InternalUseOnly(m_InternalWrapper, bookmark);

				return returnBookmark;
			}
		}

		/// <summary>
		/// Returns the Bookmark with ID.
		/// </summary>
		/// <param name="ID">The id of the bookmark to return</param>
		/// <returns>The bookmark object of the ID</returns>
		public Bookmark FindByID(long ID)
		{
			string strTitle = "";
			// The title is empty because the lookup is by ID. Convert.ToInt32 throws
			// OverflowException for IDs outside the Int32 range, for example 3000000000.
			IntPtr bookmark = m_InternalWrapper.Int_APTK_GetBookmark(m_BookmarkManager, new IntPtr(0), strTitle, BOOKMARK_BY_ID, Convert.ToInt32(ID));

			if (bookmark == new IntPtr(0))
			{
				return null;
			}
			else
			{
				Bookmark returnBookmark = new Bookmark(m_Toolkit);
				returnBookmark.InternalUseOnly(m_InternalWrapper, bookmark);

				return returnBookmark;
			}
		}

		/// <summary>
		/// Returns the Bookmark with the title.
		/// </summary>
		/// <param name="Title">The title of the bookmark</param>
		/// <returns>The bookmark object of the title</returns>
		public Bookmark FindByTitle(string Title)
		{
			// A null or unmatched Title is passed straight to the engine. A zero result becomes
			// null.
			IntPtr bookmark = m_InternalWrapper.Int_APTK_GetBookmark(m_BookmarkManager, new IntPtr(0), Title, BOOKMARK_BY_TITLE, 0);

			if (bookmark == new IntPtr(0))
			{
				return null;
			}
			else
			{
				Bookmark returnBookmark = new Bookmark(m_Toolkit);
				returnBookmark.InternalUseOnly(m_InternalWrapper, bookmark);

				return returnBookmark;
			}
		}

		/// <summary>
		/// Deletes the bookmark that has the specified Key and Value properties
		/// </summary>
		/// <param name="Key">The key to use when deleting the bookmark</param>
		/// <param name="Value">The value to use when deleting the bookmark</param>
		/// <returns>True if the bookmark was successfully deleted, false otherwise</returns>
		public bool Delete(BookmarkFilter Key, string Value)
		{
			long returnValue;
			// The filter enum is sent as its int value. Any nonzero engine result means success.
			returnValue = m_InternalWrapper.Int_APTK_DeleteBookmarks(m_Toolkit, false, Convert.ToInt32(Key), Value);
			return Convert.ToBoolean(returnValue);
		}

		/// <summary>
		/// Inserts a bookmark in the level given.
		/// </summary>
		/// <param name="Node">The node in the tree to insert the bookmark into</param>
		/// <param name="Title">The title for the new bookmark</param>
		/// <param name="Color">The color of the text to be shown</param>
		/// <param name="FontStyle">The bolded style of the text to be shown</param>
		/// <returns>The bookmark object inserted</returns>
		public Bookmark InsertAfter(Bookmark Node, string Title, string Color, FontStyle FontStyle)
		{
			return _InsertAfter(Title, Node, Color, FontStyle);
		}

		/// <summary>
		/// Inserts a bookmark in the level given.
		/// </summary>
		/// <param name="Node">The node in the tree to insert the bookmark into</param>
		/// <param name="Title">The title to be shown</param>
		/// <returns>The bookmark object inserted</returns>
		public Bookmark InsertAfter(Bookmark Node, string Title)
		{
			// The shorter overloads default to black ("#000000") and FontStyle.Regular.
			return _InsertAfter(Title, Node, "#000000", AlnoNo.FontStyle.Regular);
		}

		/// <summary>
		/// Inserts a bookmark in the level given.
		/// </summary>
		/// <param name="Node">The node in the tree to insert the bookmark into</param>
		/// <param name="Title">The title to be shown</param>
		/// <param name="Color">The color of the text to be shown</param>
		/// <returns>The bookmark object inserted</returns>
		public Bookmark InsertAfter(Bookmark Node, string Title, string Color)
		{
			return _InsertAfter(Title, Node, Color, AlnoNo.FontStyle.Regular);
		}

		private Bookmark _InsertAfter(string Title, Bookmark Node, string Color, FontStyle FontStyle)
		{
			// A default IntPtr is zero, so a null Node sends a zero handle to the engine.
			IntPtr bookmarkPtr = new IntPtr();

			if (Node != null)
			{
				bookmarkPtr = Node.GetBookmark();
			}

			// One native entry serves insert-after, insert-before, add-child, make-root and new;
			// only the last selector argument differs.
			IntPtr bookmark = m_InternalWrapper.Int_APTK_NewBookmark(m_BookmarkManager, bookmarkPtr, Title, Color, Convert.ToInt32(FontStyle), INSERT_AFTER);

			if (bookmark == new IntPtr(0))
			{
				return null;
			}
			else
			{
				Bookmark returnBookmark = new Bookmark(m_Toolkit);
				returnBookmark.InternalUseOnly(m_InternalWrapper, bookmark);

				return returnBookmark;
			}
		}

		/// <summary>
		/// Inserts a bookmark in the level given.
		/// </summary>
		/// <param name="Node">The node in the tree to insert the bookmark into</param>
		/// <param name="Title">The title for the new bookmark</param>
		/// <param name="Color">The color of the text to be shown</param>
		/// <param name="FontStyle">The bolded style of the text to be shown</param>
		/// <returns>The bookmark object inserted</returns>
		public Bookmark InsertBefore(Bookmark Node, string Title, string Color, FontStyle FontStyle)
		{
			return _InsertBefore(Title, Node, Color, FontStyle);
		}

		/// <summary>
		/// Inserts a bookmark in the level given.
		/// </summary>
		/// <param name="Node">The node in the tree to insert the bookmark into</param>
		/// <param name="Title">The title to be shown</param>
		/// <returns>The bookmark object inserted</returns>
		public Bookmark InsertBefore(Bookmark Node, string Title)
		{
			return _InsertBefore(Title, Node, "#000000", AlnoNo.FontStyle.Regular);
		}

		/// <summary>
		/// Inserts a bookmark in the level given.
		/// </summary>
		/// <param name="Node">The node in the tree to insert the bookmark into</param>
		/// <param name="Title">The title to be shown</param>
		/// <param name="Color">The color of the text to be shown</param>
		/// <returns>The bookmark object inserted</returns>
		public Bookmark InsertBefore(Bookmark Node, string Title, string Color)
		{
			return _InsertBefore(Title, Node, Color, AlnoNo.FontStyle.Regular);
		}

		private Bookmark _InsertBefore(string Title, Bookmark Node, string Color, FontStyle FontStyle)
		{
			IntPtr bookmarkPtr = new IntPtr();

			if (Node != null)
			{
				bookmarkPtr = Node.GetBookmark();
			}

			// Identical to _InsertAfter except for the INSERT_BEFORE selector, so the two must be
			// kept in step.
			IntPtr bookmark = m_InternalWrapper.Int_APTK_NewBookmark(m_BookmarkManager, bookmarkPtr, Title, Color, Convert.ToInt32(FontStyle), INSERT_BEFORE);

			if (bookmark == new IntPtr(0))
			{
				return null;
			}
			else
			{
				Bookmark returnBookmark = new Bookmark(m_Toolkit);
				returnBookmark.InternalUseOnly(m_InternalWrapper, bookmark);

				return returnBookmark;
			}
		}

		/// <summary>
		/// Adds a child bookmark to the node given.
		/// </summary>
		/// <param name="Parent">The node to add the new bookmark as a child too</param>
		/// <param name="Title">The title for the new bookmark</param>
		/// <param name="Color">The color of the text to be shown</param>
		/// <param name="FontStyle">The bolded style of the text to be shown</param>
		/// <returns>The bookmark object added</returns>
		public Bookmark AddChild(Bookmark Parent, string Title, string Color, FontStyle FontStyle)
		{
			return _AddChild(Title, Parent, Color, FontStyle);
		}

		/// <summary>
		/// Adds a child bookmark to the node given.
		/// </summary>
		/// <param name="Parent">The node to add the new bookmark as a child too</param>
		/// <param name="Title">The title to be shown</param>
		/// <returns>The bookmark object added</returns>
		public Bookmark AddChild(Bookmark Parent, string Title)
		{
			return _AddChild(Title, Parent, "#000000", AlnoNo.FontStyle.Regular);
		}

		/// <summary>
		/// Adds a child bookmark to the node given.
		/// </summary>
		/// <param name="Parent">The node to add the new bookmark as a child too</param>
		/// <param name="Title">The title to be shown</param>
		/// <param name="Color">The color of the text to be shown</param>
		/// <returns>The bookmark object added</returns>
		public Bookmark AddChild(Bookmark Parent, string Title, string Color)
		{
			return _AddChild(Title, Parent, Color, AlnoNo.FontStyle.Regular);
		}

		private Bookmark _AddChild(string Title, Bookmark Parent, string Color, FontStyle FontStyle)
		{
			IntPtr bookmarkPtr = new IntPtr();

			if (Parent != null)
			{
				bookmarkPtr = Parent.GetBookmark();
			}

			// A null Parent sends a zero handle, just as a null Node does for the insert methods.
			IntPtr bookmark = m_InternalWrapper.Int_APTK_NewBookmark(m_BookmarkManager, bookmarkPtr, Title, Color, Convert.ToInt32(FontStyle), ADD_CHILD);

			if (bookmark == new IntPtr(0))
			{
				return null;
			}
			else
			{
				Bookmark returnBookmark = new Bookmark(m_Toolkit);
				returnBookmark.InternalUseOnly(m_InternalWrapper, bookmark);

				return returnBookmark;
			}
		}

		/// <summary>
		/// Adds  a new root bookmark.
		/// </summary>
		/// <param name="Title">The title for the new bookmark</param>
		/// <param name="Color">The color of the text to be shown</param>
		/// <param name="FontStyle">The bolded style of the text to be shown</param>
		/// <returns>The bookmark object added</returns>
		public Bookmark MakeRoot(string Title, string Color, FontStyle FontStyle)
		{
			return _MakeRoot(Title, Color, FontStyle);
		}

		/// <summary>
		/// Adds  a new root bookmark.
		/// </summary>
		/// <param name="Title">The title to be shown</param>
		/// <returns>The bookmark object added</returns>
		public Bookmark MakeRoot(string Title)
		{
			return _MakeRoot(Title, "#000000", AlnoNo.FontStyle.Regular);
		}

		/// <summary>
		/// Adds  a new root bookmark.
		/// </summary>
		/// <param name="Title">The title to be shown</param>
		/// <param name="Color">The color of the text to be shown</param>
		/// <returns>The bookmark object added</returns>
		public Bookmark MakeRoot(string Title, string Color)
		{
			return _MakeRoot(Title, Color, AlnoNo.FontStyle.Regular);
		}

		private Bookmark _MakeRoot(string Title, string Color, FontStyle FontStyle)
		{
			// Root creation never refers to an existing node, so it always passes a zero handle.
			IntPtr bookmark = m_InternalWrapper.Int_APTK_NewBookmark(m_BookmarkManager, new IntPtr(0), Title, Color, Convert.ToInt32(FontStyle), MAKE_ROOT);

			if (bookmark == new IntPtr(0))
			{
				return null;
			}
			else
			{
				Bookmark returnBookmark = new Bookmark(m_Toolkit);
				returnBookmark.InternalUseOnly(m_InternalWrapper, bookmark);

				return returnBookmark;
			}
		}

		/// <summary>
		/// Returns a new bookmark.
		/// </summary>
		/// <param name="Title">The title for the new bookmark</param>
		/// <param name="Color">The color of the text to be shown</param>
		/// <param name="FontStyle">The bolded style of the text to be shown</param>
		/// <returns>The bookmark object added</returns>
		public Bookmark NewBookmark(string Title, string Color, FontStyle FontStyle)
		{
			return _NewBookmark(Title, Color, FontStyle);
		}

		/// <summary>
		/// Returns a new bookmark.
		/// </summary>
		/// <param name="Title">The title to be shown</param>
		/// <returns>The bookmark object added</returns>
		public Bookmark NewBookmark(string Title)
		{
			return _NewBookmark(Title, "#000000", AlnoNo.FontStyle.Regular);
		}

		/// <summary>
		/// Returns a new bookmark.
		/// </summary>
		/// <param name="Title">The title to be shown</param>
		/// <param name="Color">The color of the text to be shown</param>
		/// <returns>The bookmark object added</returns>
		public Bookmark NewBookmark(string Title, string Color)
		{
			return _NewBookmark(Title, Color, AlnoNo.FontStyle.Regular);
		}

		private Bookmark _NewBookmark(string Title, string Color, FontStyle FontStyle)
		{
			// Also passes a zero handle. NewBookmark differs from MakeRoot only by its selector.
			IntPtr bookmark = m_InternalWrapper.Int_APTK_NewBookmark(m_BookmarkManager, new IntPtr(0), Title, Color, Convert.ToInt32(FontStyle), NEW_BOOKMARK);

			if (bookmark == new IntPtr(0))
			{
				return null;
			}
			else
			{
				Bookmark returnBookmark = new Bookmark(m_Toolkit);
				returnBookmark.InternalUseOnly(m_InternalWrapper, bookmark);

				return returnBookmark;
			}
		}

		/// <summary>
		/// Sets the bookmark font style.
		/// </summary>
		/// <param name="FontStyle">The bolded style of the text to be shown</param>
		/// <param name="Node">The node in the tree to use</param>
		public void SetFontStyle(FontStyle FontStyle, Bookmark Node)
		{
			_SetStyle(FontStyle, Node);
		}

		/// <summary>
		/// Sets the bookmark font style.
		/// </summary>
		/// <param name="FontStyle">The bolded style of the text to be shown</param>
		public void SetFontStyle(FontStyle FontStyle)
		{
			_SetStyle(FontStyle, null);
		}

		private void _SetStyle(FontStyle FontStyle, Bookmark Node)
		{
			// A null Node leaves this zero, so the style call goes out with no target bookmark.
			IntPtr bookmarkPtr = new IntPtr();

			if (Node != null)
			{
				bookmarkPtr = Node.GetBookmark();
			}

			// The FontStyle enum is sent as its int value; no check is made on this side.
			m_InternalWrapper.Int_APTK_SetBookmarksStyle(m_BookmarkManager, bookmarkPtr, Convert.ToInt32(FontStyle));
		}

		/// <summary>
		/// Sets the bookmark font color.
		/// </summary>
		/// <param name="Color">The color of the text to be shown</param>
		/// <param name="Node">The node in the tree to use</param>
		public void SetColor(string Color, Bookmark Node)
		{
			_SetColor(Color, Node);
		}

		/// <summary>
		/// Sets the bookmark font color.
		/// </summary>
		/// <param name="Color">The color of the text to be shown</param>
		public void SetColor(string Color)
		{
			_SetColor(Color, null);
		}

		private void _SetColor(string Color, Bookmark Node)
		{
			IntPtr bookmarkPtr = new IntPtr();

			if (Node != null)
			{
				bookmarkPtr = Node.GetBookmark();
			}

			// The colour string is forwarded unchanged; a null Node sends a zero handle, as in
			// _SetStyle.
			m_InternalWrapper.Int_APTK_SetBookmarksColor(m_BookmarkManager, bookmarkPtr, Color);
		}
	}
}
