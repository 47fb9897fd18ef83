// Stand-in for the OpenTK.GLControl assembly (a WinForms control that hosts an OpenGL context),
// which no package registry here serves. It has no OpenGL context and draws nothing: its Load,
// Paint and Resize events, whose handlers would call OpenGL, are never raised.
using System;
using System.Windows.Forms;

namespace OpenTK
{
    /// <summary>
    /// An OpenGL drawing surface.
    /// </summary>
    public class GLControl : UserControl
    {
        /// <summary>Creates the surface with the pixel format the caller asks for.</summary>
        public GLControl(OpenTK.Graphics.GraphicsMode mode)
        {
        }

        /// <summary>Raised when the OpenGL context is ready; there is none here.</summary>
        public new event EventHandler Load
        {
            add { }
            remove { }
        }

        /// <summary>Raised when the surface must be drawn with OpenGL; never here.</summary>
        public new event PaintEventHandler Paint
        {
            add { }
            remove { }
        }

        /// <summary>Raised when the OpenGL viewport must follow the size; never here.</summary>
        public new event EventHandler Resize
        {
            add { }
            remove { }
        }

        /// <summary>Shows what was drawn; nothing is.</summary>
        public void SwapBuffers()
        {
        }
    }
}
