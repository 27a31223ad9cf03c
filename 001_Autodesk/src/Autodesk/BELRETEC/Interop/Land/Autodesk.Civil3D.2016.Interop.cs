/*
 * Declares COM interfaces through which managed code reaches native point group, surface,
 * application, document and AutoCAD application objects; no managed class implements them, and
 * calls go through runtime wrappers. Each interface is marked ComImport with a fixed Guid, which
 * serves as its interface identifier. Each member carries a DispId that names the native dispatch
 * member, and each accessor is marked InternalCall with no body, so the runtime supplies the call.
 * Strings cross as BSTR, one object property crosses as a VARIANT, and typed results cross as
 * interface pointers. GetInterfaceObject takes a ProgID string and returns a late-bound IDispatch
 * object.
 */
namespace Autodesk.BELRETEC.Interop.Land {


    // Generated from Autodesk.Land3.Interop.Land3.IBelretecPointGroup

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E93202B3-006E-4186-8DF9-3D5372B7DC57")]
    public interface IBelretecPointGroup : IBelretecCollectableObject {

        #region Properties

        /// <BelretecPointGroup_Handle RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="System.String" MemberName="Handle" DISPID="1024" GetAccess="Get" Range="17..878">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecPointGroup_Handle>
        [System.Runtime.InteropServices.DispId(1024)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Handle {
            // The getter repeats the property's DispId and BStr return marshaling, so the accessor
            // itself holds the dispatch number and the BSTR-to-string conversion. Only a getter is
            // declared, so code that assigns Handle through this interface won't compile. In a
            // ComImport interface, the order in which members are declared sets their relative
            // vtable slots, so inserting or reordering properties here changes which native slot
            // each accessor reaches.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(1024)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <BelretecPointGroup_Description RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="System.String" MemberName="Description" DISPID="66048" SetAccess="Set" GetAccess="Get" Range="15..875">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecPointGroup_Description>
        [System.Runtime.InteropServices.DispId(66048)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Description {
            // The point group's Description uses DispId 66048, while the surface's Description
            // below uses 65536. A shared member name therefore does not mean a shared dispatch
            // number, and each DispId has to be copied from its own interface.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(66048)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In attribute makes the string a one-way BSTR argument: the value is marshaled to
            // the native side and nothing is marshaled back into the caller's string.
            [System.Runtime.InteropServices.DispId(66048)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <BelretecPointGroup_Name RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="System.String" MemberName="Name" DISPID="10000101" SetAccess="Set" GetAccess="Get" Range="14..874">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecPointGroup_Name>
        [System.Runtime.InteropServices.DispId(10000101)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Name {
            // Name uses DispId 10000101 on point groups but 10000051 on surfaces, so the same
            // property name maps to different dispatch numbers on the two interfaces.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(10000101)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter mirrors the getter's DispId, and the BStr/In marshaling sends the new
            // name to the native object one way.
            [System.Runtime.InteropServices.DispId(10000101)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <BelretecPointGroup_Points RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="System.Object" MemberName="Points" DISPID="10003761" GetAccess="Get" Range="12..872">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecPointGroup_Points>
        [System.Runtime.InteropServices.DispId(10003761)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Points {
            // Struct marshaling on an object-typed property means a VARIANT, so the caller
            // receives whatever that VARIANT holds, boxed as object. It must check the runtime
            // type before casting. IBelretecDocument.Points, by contrast, is declared with a
            // concrete collection type.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)][System.Runtime.InteropServices.DispId(10003761)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        #endregion    
    }
    // Generated from Autodesk.Land3.Interop.Land3.IBelretecSurface

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E9320395-006E-4186-8DF9-3D5372B7DC57")]
    public interface IBelretecSurface : IBelretecEntity {

        #region Properties

        /// <BelretecSurface_Handle RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="System.String" MemberName="Handle" DISPID="1024" GetAccess="Get" Range="17..878">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecSurface_Handle>
        [System.Runtime.InteropServices.DispId(1024)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Handle {
            // The surface Handle reuses DispId 1024, the same value as the point group's Handle,
            // and it is likewise getter-only.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(1024)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <BelretecSurface_Layer RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="System.String" MemberName="Layer" DISPID="1281" SetAccess="Set" GetAccess="Get" Range="157..1017">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecSurface_Layer>
        [System.Runtime.InteropServices.DispId(1281)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Layer {
            // Layer's getter returns the layer name as a BSTR converted to a managed string, using
            // DispId 1281.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(1281)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // A new layer name goes to the native side as a one-way BSTR under the same DispId
            // 1281 as the getter.
            [System.Runtime.InteropServices.DispId(1281)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <BelretecSurface_Material RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="System.String" MemberName="Material" DISPID="1399" SetAccess="Set" GetAccess="Get" Range="158..1018">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecSurface_Material>
        [System.Runtime.InteropServices.DispId(1399)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Material {
            // Material's getter, DispId 1399, returns a string marshaled from BSTR like the other
            // text properties on this interface.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(1399)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the material name one way as a BSTR, under the same DispId as the
            // getter.
            [System.Runtime.InteropServices.DispId(1399)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <BelretecSurface_Description RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="System.String" MemberName="Description" DISPID="65536" SetAccess="Set" GetAccess="Get" Range="155..1015">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecSurface_Description>
        [System.Runtime.InteropServices.DispId(65536)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Description {
            // The surface Description getter uses DispId 65536. This is not the point group's
            // 66048, so the two Description properties cannot share one dispatch number in
            // late-bound code.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(65536)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The Description setter sends the string one way as a BSTR under DispId 65536.
            [System.Runtime.InteropServices.DispId(65536)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <BelretecSurface_Name RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="System.String" MemberName="Name" DISPID="10000051" SetAccess="Set" GetAccess="Get" Range="153..1013">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecSurface_Name>
        [System.Runtime.InteropServices.DispId(10000051)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Name {
            // The surface Name getter is DispId 10000051, which sits directly before DisplayName's
            // 10000052.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(10000051)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the new name as a one-way BSTR under DispId 10000051.
            [System.Runtime.InteropServices.DispId(10000051)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <BelretecSurface_DisplayName RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="System.String" MemberName="DisplayName" DISPID="10000052" GetAccess="Get" Range="154..1014">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecSurface_DisplayName>
        [System.Runtime.InteropServices.DispId(10000052)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DisplayName {
            // DisplayName has only a getter, so it can be read but not assigned through this
            // interface. It has its own DispId, separate from Name, and its value comes from the
            // native object.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(10000052)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <BelretecSurface_StyleName RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="System.String" MemberName="StyleName" DISPID="10047907" GetAccess="Get" Range="156..1016">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecSurface_StyleName>
        [System.Runtime.InteropServices.DispId(10047907)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string StyleName {
            // StyleName is read-only here: only a getter is declared, under DispId 10047907, and
            // it returns a BSTR marshaled to a string.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.DispId(10047907)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        #endregion    
    }
}
namespace Autodesk.BELRETEC.Interop.UiLand {


    // Generated from Autodesk.Land3.Interop.UiLand3.IBelretecApplication

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E9330002-006E-4186-8DF9-3D5372B7DC57")]
    public interface IBelretecApplication : Autodesk.AEC.Interop.UIBase.IAecBaseApplication {

        #region Properties

        /// <BelretecApplication_ActiveDocument RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="Autodesk.AutoCAD.Interop.AcadDocument" MemberName="ActiveDocument" DISPID="5" SetAccess="Set" GetAccess="Get" Range="114..860">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecApplication_ActiveDocument>
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new Autodesk.AutoCAD.Interop.AcadDocument ActiveDocument {
            // The new modifier hides any same-named member that comes from IAecBaseApplication. A
            // call made through an IBelretecApplication reference therefore binds to this DispId 5
            // getter, which returns a typed AcadDocument marshaled as an interface pointer.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the document in as an In-only interface pointer under the same
            // DispId 5, so the native side receives the caller's wrapped object.
            [System.Runtime.InteropServices.DispId(5)][param: System.Runtime.InteropServices.In()][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        #endregion    
    }
    // Generated from Autodesk.Land3.Interop.UiLand3.IBelretecDocument

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("E9330004-006E-4186-8DF9-3D5372B7DC57")]
    public interface IBelretecDocument : Autodesk.AEC.Interop.UIBase.IAecBaseDocument {

        #region Properties

        /// <BelretecDocument_Points RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="Autodesk.BELRETEC.Interop.Land.BelretecPoints" MemberName="Points" DISPID="30000049" GetAccess="Get" Range="105..851">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecDocument_Points>
        [System.Runtime.InteropServices.DispId(30000049)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Autodesk.BELRETEC.Interop.Land.BelretecPoints Points {
            // Interface marshaling here returns a typed BelretecPoints wrapper, so the caller gets
            // the collection directly with no VARIANT unboxing. Compare
            // IBelretecPointGroup.Points.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.DispId(30000049)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <BelretecDocument_Sites RelativePath="Interop/Land3.xml" xmlns="">
        /// <Members>
        /// <Member Member="Property" Type="Autodesk.BELRETEC.Interop.Land.BelretecSites" MemberName="Sites" DISPID="30000059" GetAccess="Get" Range="106..852">
        /// <Parameters />
        /// </Member>
        /// </Members>
        /// </BelretecDocument_Sites>
        [System.Runtime.InteropServices.DispId(30000059)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Autodesk.BELRETEC.Interop.Land.BelretecSites Sites {
            // Sites is getter-only and returns a BelretecSites interface pointer under DispId
            // 30000059, which is ten above the document's Points DispId.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.DispId(30000059)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        #endregion    
    }
}
namespace Autodesk.AutoCAD.Interop {


    // Generated from Autodesk.AutoCAD.Interop.IAcadApplication

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("10E73D12-A037-47E5-8464-9B0716BE3990")]
    public interface IAcadApplication {

        #region Methods

        /// <AcadApplication_GetInterfaceObject RelativePath="Interop/Acad18.xml" xmlns="">
        /// <Members>
        /// <Member Member="Method" Type="System.Object" MemberName="GetInterfaceObject" DISPID="20" Range="71..102">
        /// <Parameters>
        /// <Parameter Member="Param" ParamName="ProgID" Type="System.String" />
        /// </Parameters>
        /// </Member>
        /// </Members>
        /// </AcadApplication_GetInterfaceObject>
        [System.Runtime.InteropServices.DispId(20)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetInterfaceObject([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string ProgID);
        #endregion
    }
}
