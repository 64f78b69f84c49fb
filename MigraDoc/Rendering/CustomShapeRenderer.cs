/*
 * Lets callers plug in renderers for custom shapes through a shared static list of providers. Each
 * Create overload tries the providers in registration order and returns the first non-null
 * renderer. One overload builds from the shape itself, the other from existing render info.
 */
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Shapes;
using PdfSharp.Drawing;
using System;
using System.Collections.Generic;

namespace MigraDoc.Rendering
{
  public abstract class CustomShapeRenderer : ShapeRenderer
  {
    public static void RegisterCustomRendererProvider(Func<XGraphics, CustomShape, RenderInfo, FieldInfos, CustomShapeRenderer> provider)
    {
      customRendererProviders.Add(provider);
    }

    /// <summary>
    /// Shared by all documents. Providers are only ever appended, so the order of registration
    /// decides which provider wins.
    /// </summary>
    private static List<Func<XGraphics, CustomShape, RenderInfo, FieldInfos, CustomShapeRenderer>> customRendererProviders = new List<Func<XGraphics, CustomShape, RenderInfo, FieldInfos, CustomShapeRenderer>>();

    internal static CustomShapeRenderer Create(XGraphics gfx, CustomShape customShape, FieldInfos fieldInfos)
    {
      foreach (var customProvider in customRendererProviders)
      {
        // Passes null render info, while the other overload passes the stored one, so a provider
        // can see which case it is serving.
        var shapeRenderer = customProvider(gfx, customShape, null, fieldInfos);
        if (shapeRenderer != null)
        {
          return shapeRenderer;
        }
      }
      // Reached when no provider is registered or every provider returned null.
      throw new ApplicationException(String.Format("{0}: Invalid custom shape ({1})", nameof(CustomShapeRenderer), customShape.GetType().Name));
    }

    internal static CustomShapeRenderer Create(XGraphics gfx, RenderInfo renderInfo, FieldInfos fieldInfos)
    {
      foreach (var customProvider in customRendererProviders)
      {
        // The cast throws if the render info's document object is not a CustomShape.
        var shapeRenderer = customProvider(gfx, (CustomShape)renderInfo.DocumentObject, renderInfo, fieldInfos);
        if (shapeRenderer != null)
        {
          return shapeRenderer;
        }
      }
      throw new ApplicationException(String.Format("{0}: Invalid custom shape ({1})", nameof(CustomShapeRenderer), renderInfo.DocumentObject.GetType().Name));
    }

    protected CustomShapeRenderer(XGraphics gfx, CustomShape customShape, FieldInfos fieldInfos): base(gfx, customShape, fieldInfos)
    {

    }

    protected CustomShapeRenderer(XGraphics gfx, RenderInfo renderInfo, FieldInfos fieldInfos) : base(gfx, renderInfo, fieldInfos)
    {

    }
  }
}
