// Stand-in for CalraVia.Core.Exceptions.BTException, the maker's core library that no registry serves:
// an exception that carries the code of the error.
using System;

namespace CalraVia.Core.Exceptions
{
    public class BTException : Exception
    {
        public int Code { get; }

        public BTException(int code)
        {
            Code = code;
        }

        public BTException(int code, string message) : base(message)
        {
            Code = code;
        }
    }
}
