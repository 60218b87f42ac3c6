/*
 * Declares the file operations a file server must provide, each addressed by schema, service name,
 * version, architecture and file name, and each returning a bool.
 */
using Zaltario.UBase;
using System;

namespace Zaltario.UServiceAdmin.FileServer
{
    public interface Server
    {
        bool list_file(Schema _schema, ServiceName name, Version version, string arch, string filename);
        bool remove_file(Schema _schema, ServiceName name, Version version, string arch, string filename);
        /// <summary>
        /// Only load_file hands data back, through its out Blob; save_file takes the Blob in.
        /// </summary>
        bool load_file(Schema _schema, ServiceName name, Version version, string arch, string filename, out Blob blob);
        bool save_file(Schema _schema, ServiceName name, Version version, string arch, string filename, Blob blob);

    }
}
