/*
 * Holds the ConnectionTimeout value that CheckConfig reads from and writes to sys.config as YAML.
 */
using YamlDotNet.Serialization;

namespace OutlookAddIn2010.Yaml
{
    internal sealed class Sys
    {
        [YamlMember(Alias = "ConnectionTimeout", ApplyNamingConventions = false)]
        public int ConnectionTimeout { get; set; }
    }
}
