// Stands in for the exception types of the Crystal Reports runtime that the code catches
// (CrystalDecisions.CrystalReports.Engine.*Exception, CrystalDecisions.ReportSource.EnterpriseException).
using System;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class EngineException : Exception
    {
        public EngineException(string message) : base(message) { }
    }

    public class InvalidArgumentException : EngineException
    {
        public InvalidArgumentException(string message) : base(message) { }
    }

    public class DataSourceException : EngineException
    {
        public DataSourceException(string message) : base(message) { }
    }

    public class InternalException : EngineException
    {
        public InternalException(string message) : base(message) { }
    }
}

namespace CrystalDecisions.ReportSource
{
    public class EnterpriseException : Exception
    {
        public EnterpriseException(string message) : base(message) { }
    }
}
