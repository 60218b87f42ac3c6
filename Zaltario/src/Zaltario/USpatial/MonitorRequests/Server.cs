/*
 * Declares four bool-returning requests: add or remove a monitor over container, contained and
 * application symbols, and assert or retract an external role prefix.
 */
using Zaltario.UBase;
using System;

namespace Zaltario.USpatial.MonitorRequests
{
    public interface Server
    {
        bool monitor(Schema _schema, UBase.Symbol container, UBase.Symbol contained, UBase.Symbol application);
        bool remove_monitor(Schema _schema, UBase.Symbol container, UBase.Symbol contained, UBase.Symbol application);
        bool assert_external_role_prefix(Schema _schema, String prefix);
        bool retract_external_role_prefix(Schema _schema, String prefix);
    }
}
