// Gap classes of this part live in the namespaces its files import (see the other files of src/Gaps).
namespace EllaTec.Codes.Pool { }
namespace EllaTec.Codes.Http { }
namespace EllaTec.Codes.PublicMethods { }
namespace Resources { }
namespace EllaTec.Controls.Common { }
namespace EllaTec.Codes.Tasks { }
