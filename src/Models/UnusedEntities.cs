/*
 * Declares a set of public classes under EvviLin.Models. Each has only the default parameterless
 * constructor and the members inherited from object, so code can name the type but it carries no
 * data.
 */
namespace EvviLin.Models
{
    /// <summary>
    /// Sets of EvreVia that no job reads: their classes carry no members.
    /// </summary>
    public class AUTOCHKIN { }
    public class APP0030 { }
    public class APPAPIR { }
    public class APPAPIRHST { }
    public class APPCSEX { }
    public class APPCTRL { }
    public class BYPPREM { }
    public class EQPSLRP { }
    public class EQPSPIB { }
    public class EQPTRANARC { }
    public class EQPTRANJRN { }
    public class NIMBLETAX { }
    public class OEP0070 { }
    public class PCPAPIR { }
    public class PCPAPPT { }
    public class PCPCRCM { }
    public class EQPSTATU { }
    public class LASTCOMMISION { }
    public class LASTSTATU { }
    public class SYSKEYCST { }
    public class SYSREFCST { }
    public class SYSTRIGCOL { }
    public class VBIDINVTOT { }
}
