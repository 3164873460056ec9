#!/bin/sh
# Stand-in for the console's Initialization.exe tool: prints the arguments it received, writes
# them, one a line, to Initialization.log beside itself, and exits 0.
log="$(dirname "$0")/Initialization.log"
echo "Initialization: $# argument(s)"
: > "$log"
for arg in "$@"
do
    echo "  [$arg]"
    printf '%s\n' "$arg" >> "$log"
done
exit 0
