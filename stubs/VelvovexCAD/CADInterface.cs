// Stand-in for the native Velvovex CAD engine: the engine object that owns the kernel, viewer and layers.
using System.Runtime.InteropServices;

namespace VelvovexCAD
{
    [StructLayout(LayoutKind.Sequential, Size = 136)]
    public unsafe struct CADInterface
    {
        private GeometryEngine _geometryEngine;
        private CADViewer _viewer;
        private Layer _markup;
        private Layer _annotation;
        private Layer _general;
        private Layer _probeLayer;

        public GeometryEngine* getGeometryEngine() { fixed (GeometryEngine* p = &_geometryEngine) return p; }

        public CADViewer* getCADViewer() { fixed (CADViewer* p = &_viewer) return p; }

        public Layer* getMarkup() { fixed (Layer* p = &_markup) return p; }

        public Layer* getAnnotation() { fixed (Layer* p = &_annotation) return p; }

        public Layer* getGeneral() { fixed (Layer* p = &_general) return p; }

        public Layer* getProbeLayer() { fixed (Layer* p = &_probeLayer) return p; }

        public void DESTRUCTOR()
        {
            _markup.DESTRUCTOR();
            _annotation.DESTRUCTOR();
            _general.DESTRUCTOR();
            _probeLayer.DESTRUCTOR();
        }
    }

    /// <summary>
    /// Opaque: the wrapper only holds its pointer.
    /// </summary>
    public struct CADViewer
    {
    }
}
