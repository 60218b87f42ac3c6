/*
 * Declares bool-returning operations for asserting and retracting role ownership over types or
 * single objects, creating and removing roles, and adding or removing monitors.
 */
using Zaltario.UBase;
using System;

namespace Zaltario.USpatial.Ownership
{
    public interface Server
    {
        bool assert_type_ownership(Schema _schema, UBase.Symbol type, UBase.Symbol role, Shape shape);
        /// <summary>
        /// Asserting ownership takes a Shape, while retracting needs only the type or object and
        /// the role.
        /// </summary>
        bool assert_object_ownership(Schema _schema, UBase.UObject obj, UBase.Symbol role, Shape shape);
        bool retract_type_ownership(Schema _schema, UBase.Symbol type, UBase.Symbol role);
        bool retract_object_ownership(Schema _schema, UBase.UObject obj, UBase.Symbol role);
        bool create_role(Schema _schema, UBase.Symbol role, String description);
        /// <summary>
        /// cascade is passed straight through; its effect lies with the implementation.
        /// </summary>
        bool remove_role(Schema _schema, UBase.Symbol role, bool cascade);
        bool monitor(Schema _schema, UBase.Symbol container, UBase.Symbol contained);
        bool remove_monitor(Schema _schema, UBase.Symbol container, UBase.Symbol contained);
    }
}
