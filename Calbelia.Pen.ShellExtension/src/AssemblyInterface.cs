/*
 * Declares managed COM interop views of Windows shell interfaces used by shell extensions: column
 * providers, context menus, thumbnail extraction, object safety, info tips, runnable tasks and
 * shell extension initialisation. Each interface is bound to its interface ID through Guid and
 * derives from IUnknown only, so the runtime maps methods to vtable slots strictly in declaration
 * order, and reordering any member breaks calls made by the shell. PreserveSig on every method
 * hands the raw HRESULT back as an int instead of throwing, and the pointer parameters require
 * unsafe code.
 */
using System;
using System.Runtime.InteropServices;

//======================================================================================
//  Interface definitions
//======================================================================================

namespace Calbelia.Pen.ShellExtension
{
	#region IIDs

	/// <summary>
	/// Slot order here is Initialize, GetColumnInfo, GetItemData; the __in and __out marks show
	/// which pointers the shell fills and which the implementer writes.
	/// </summary>
	[ComImport, Guid( "E8025004-1C42-11d2-BE2C-00A0C9A83DA1" ), InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	unsafe interface gcIColumnProvider
	{
		[PreserveSig]
		unsafe int Initialize(
			SHCOLUMNINIT* psci
			);
   
		[PreserveSig]
		unsafe int GetColumnInfo(
			uint dwIndex/*__in*/,
			SHCOLUMNINFO* psci/*__out*/
			);
   
		[PreserveSig]
		unsafe int GetItemData(
			SHCOLUMNID* pscid/*__in*/,
			SHCOLUMNDATA*  pscd/*__in*/,
			tagVARIANT* pvarData /*__out*/
			);
	};  // interface IColumnProvider

	[ComImport, Guid( "000214e4-0000-0000-c000-000000000046" ), InterfaceTypeAttribute( ComInterfaceType.InterfaceIsIUnknown )]
	unsafe interface gcIContextMenu
	{
		/// <summary>
		/// idCmdFirst and idCmdLast bound the command IDs an implementation may insert into the
		/// menu, starting at position indexMenu.
		/// </summary>
		[PreserveSig]
		unsafe int QueryContextMenu(
			[In]void* hmenu,
			[In]uint indexMenu,
			[In]uint idCmdFirst,
			[In]uint idCmdLast,
			[In]uint uFlags
			);
   
		[PreserveSig]
		unsafe int InvokeCommand(
			[In]_CMINVOKECOMMANDINFO* lpici
			);
   
		[PreserveSig]
		unsafe int GetCommandString(
			[In]uint idCmd,
			[In]uint uType,
			uint*  pwReserved,
			sbyte*  pszName,
			[In]uint cchMax
			);
	};  // interface IContextMenu

	[ComImport, Guid( "BB2E617C-0920-11d1-9A0B-00C04FC2D6C1" ), InterfaceTypeAttribute( ComInterfaceType.InterfaceIsIUnknown )]
	unsafe interface gcIExtractImage
	{
		[PreserveSig]
		unsafe int GetLocation(ushort* /*wchar_t*/ pszPathBuffer/*[ in, size_is( cch )]*/, 
			[In]uint cch, 
			uint* pdwPriority/*[ in, out ]*/, 
			[Out]tagSIZE* prgSize/*[ in, out, unique ]*/, 
			[In]uint dwRecClrDepth, 
			uint* pdwFlags/*[ in, out ]*/
			);
   
		[PreserveSig]
		unsafe int Extract(void** phBmpThumbnail/*[out]*/);
	};  // interface IExtractImage

	[ComImport, Guid( "953BB1EE-93B4-11d1-98A3-00C04FB687DA" ), InterfaceTypeAttribute( ComInterfaceType.InterfaceIsIUnknown )]
	unsafe interface gcIExtractImage2 : gcIExtractImage
	{
		/// <summary>
		/// Base methods are declared again with new because a ComImport interface does not take its
		/// base interface's vtable slots; without them GetDateStamp would sit in the first slot
		/// after IUnknown instead of after Extract.
		/// </summary>
		[PreserveSig]
		unsafe new int GetLocation(ushort* /*wchar_t*/ pszPathBuffer/*[ in, size_is( cch )]*/, 
			[In]uint cch, 
			uint* pdwPriority/*[ in, out ]*/, 
			[Out]tagSIZE* prgSize/*[ in, out, unique ]*/, 
			[In]uint dwRecClrDepth, 
			uint* pdwFlags/*[ in, out ]*/
			);
   
		[PreserveSig]
		unsafe new int Extract(void** phBmpThumbnail/*[out]*/);
   
		[PreserveSig]
		unsafe int GetDateStamp(_FILETIME* pDateStamp/*[ out ]*/);
	};  // interface IExtractImage2

	[ComImport, Guid( "CB5BDC81-93C1-11cf-8F20-00805F2CD064" ), InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	unsafe interface gcIObjectSafety
	{
		[PreserveSig]
		unsafe int GetInterfaceSafetyOptions(
			_GUID* riid,		// __in
			uint*  pdwSupportedOptions, // __out
			uint*  pdwEnabledOptions	   // __out
			);
   
		[PreserveSig]
		unsafe int SetInterfaceSafetyOptions(
			_GUID* riid,			// __in 
			uint dwOptionSetMask,  // __in 
			uint dwEnabledOptions   // __in 
			);
	};  // interface IObjectSafety

	[ComImport, Guid( "00021500-0000-0000-c000-000000000046" ), InterfaceTypeAttribute( ComInterfaceType.InterfaceIsIUnknown )]
	unsafe interface gcIQueryInfo
	{
		[PreserveSig]
		unsafe int GetInfoTip(
			[In]uint dwFlags,
			ushort**  ppwszTip
			);
   
		[PreserveSig]
		unsafe int GetInfoFlags(
			uint*  pdwFlags
			);
	};  // interface IQueryInfo

	/// <summary>
	/// This interface takes no pointers, so unlike its neighbours it is not marked unsafe;
	/// IsRunning reports its state as an unsigned value rather than an HRESULT.
	/// </summary>
	[ComImport, Guid( "85788D00-6807-11d0-B810-00C04FD706EC" ), InterfaceTypeAttribute( ComInterfaceType.InterfaceIsIUnknown )]
	interface gcIRunnableTask
	{
		[PreserveSig]
		int Run();
   
		[PreserveSig]
		int Kill(int fWait);
   
		[PreserveSig]
		int Suspend();
   
		[PreserveSig]
		int Resume();
   
		[PreserveSig]
		uint IsRunning();
	};  // interface IRunnableTask

	/////////////////////////////////////////////////////
	////   INTERFACE IShellExtInit
	/////////////////////////////////////////////////////

	[ComImport, InterfaceTypeAttribute( ComInterfaceType.InterfaceIsIUnknown ), Guid( "000214E8-0000-0000-C000-000000000046" )]
	unsafe interface gcIShellExtInit
	{
		[PreserveSig]
		unsafe int Initialize(
			_ITEMIDLIST*  pidlFolder,
			IDataObject*  pdtobj,
			void* hkeyProgID
			);
	};  // interface IShellExtInit
 
	#endregion IIDs
}
