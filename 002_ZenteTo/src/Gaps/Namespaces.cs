// Namespaces that the files name in using lines and hold nothing they use (left over from the product's other
// versions): declared empty so the using lines stand.
namespace ZenteTo.Framework.EnumHelper { }
namespace ZenteTo.Framework.SystemClass { }
namespace ZenteTo.Framework.webbrowser { }
namespace ZenteTo.Common.ClsMessage { }
namespace ZenteTo.Common.WinServiceHelp { }
namespace ZenteTo.Common.ZPL { }
namespace ZenteTo.Common.Html { }
namespace ZenteTo.Common.Render { }
namespace ZenteTo.SqliteDal { }
namespace ZenteTo.Log { }
namespace ZenteTo.Weixin { }
namespace ZenteTo.code { }
namespace ZenteTo.model { }
namespace ZenteTo.VBTools { }
namespace ZenteTo.NewCommon { }
namespace ZenteTo.Setting { }
namespace ZenteTo.Render { }
namespace HtmlUI { }
namespace IScan.BarcodeScan { }
namespace LRWarpDotNetCommon { }
namespace WeiBoHelper { }
