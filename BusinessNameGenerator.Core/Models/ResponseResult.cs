#pragma warning disable 1591

using Newtonsoft.Json;

namespace BusinessNameGenerator.Core.Models
{
    /// <summary>
    /// A plain true/false result, true by default.
    /// </summary>
    public class ResponseResult
    {
        public bool Value { get; set; }

        public ResponseResult(bool value = true)
        {
            Value = value;
        }
    }
}

#pragma warning restore 1591
