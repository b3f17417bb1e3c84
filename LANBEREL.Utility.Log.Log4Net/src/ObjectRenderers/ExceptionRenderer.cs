using System;
using System.IO;
using LANBEREL.Utility.Log.Log4Net.Extensions;
using log4net.ObjectRenderer;
using log4net.Util;

namespace LANBEREL.Utility.Log.Log4Net.ObjectRenderers
{
    /// <summary>
    /// Object renderer for exceptions with positive
    /// indentation for enclosing exceptions.
    /// </summary>
    public sealed class ExceptionRenderer : IObjectRenderer
    {
        #region IObjectRenderer implementation

        /// <summary>
        /// Renders the <paramref name="obj"/> to a string.
        /// </summary>
        /// <param name="rendererMap">The map used to lookup renderers.</param>
        /// <param name="obj">The Exception implementing object to render to a string.</param>
        /// <param name="writer">The writer to render to.</param>
        /// <exception cref="ArgumentNullException"><paramref name="rendererMap"/> is <see langword="null" /></exception>
        /// <remarks>
        /// <para>
        /// Renders the <see cref="Exception"/> to a string.
        /// </para>
        /// </remarks>
        public void RenderObject(RendererMap rendererMap,
                                 Object obj,
                                 TextWriter writer)
        {
            // Checked before obj, so a null map throws even for a null object.
            if (rendererMap == null)
                throw new ArgumentNullException("rendererMap");

            if (obj == null)
            {
                // Uses log4net's null text so null values look the same as in other log4net
                // output.
                writer.Write(SystemInfo.NullText);
                return;
            }

            if (obj is Exception)
            {
                // Exceptions are written as the outer type and message, each inner exception, then
                // the stack trace, instead of the default rendering.
                string message = ((Exception) obj).FormatForLog();
                writer.Write(message);
            }
            else
            {
                // Everything else goes to the map's default renderer.
                rendererMap.DefaultRenderer.RenderObject(rendererMap, obj, writer);
            }
        }

        #endregion
    }
}
