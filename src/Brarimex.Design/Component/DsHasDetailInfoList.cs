using System.Collections.Generic;

namespace Brarimex.Design.Component
{
    /// <summary>
    /// A model whose edit dialog can list details about it: name/value pairs such as its name and
    /// kind.
    /// </summary>
    public interface DsHasDetailInfoList
    {
        IEnumerable<DetailForm.DetailInfo> DetailInfoList { get; }
    }
}
