using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// アセンブリに関する一般情報は以下の属性セットをとおして制御されます。
// アセンブリに関連付けられている情報を変更するには、
// これらの属性値を変更してください。
[assembly: AssemblyTitle("NiconamaCommentViewer")]
[assembly: AssemblyDescription("ニコ生コメビュ！")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("VelviTec")]
[assembly: AssemblyProduct("NiconamaCommentViewer")]
[assembly: AssemblyCopyright("Copyright © VelviTec, 2008-2014. All Rights Reserved.")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// ComVisible を false に設定すると、その型はこのアセンブリ内で COM コンポーネントから 
// 参照不可能になります。COM からこのアセンブリ内の型にアクセスする場合は、
// その型の ComVisible 属性を true に設定してください。
[assembly: ComVisible(false)]

[assembly: System.CLSCompliant(true)]

// このプロジェクトが COM に公開される場合、次の GUID が typelib の ID になります
[assembly: Guid("7edf43df-7f27-440a-9ee9-3bd0aa10f8e5")]

// アセンブリのバージョン情報は次の 4 つの値で構成されています:
//
//      メジャー バージョン
//      マイナー バージョン 
//      ビルド番号
//      Revision
//
[assembly: AssemblyVersion("1.0.4745.5468")]
[assembly: AssemblyFileVersion("1.0.4745.5468")]
