#!/bin/bash
# Regenerates the typed DataSet classes (namespace ObjectAccessLayer) from the .xsd files here,
# with Mono's xsd. The tables then derive from TypedTableBase<Row>, as Visual Studio's typed
# DataSets do, so that AsEnumerable() yields typed rows.
set -e
cd "$(dirname "$0")"
for f in *.xsd; do
    xsd "$f" /dataset /namespace:ObjectAccessLayer >/dev/null
    sed -i -E -e 's/public class (\w+)DataTable : System\.Data\.DataTable, System\.Collections\.IEnumerable \{/public class \1DataTable : System.Data.TypedTableBase<\1Row> {/' \
        -e 's/base\(("\w+"|table\.TableName)\) \{/base() { this.TableName = \1;/' "${f%.xsd}.cs"
done
