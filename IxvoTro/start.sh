#!/bin/sh
# Starts the desktop program from its build folder under Mono (run `dotnet build IxvoTro.slnx`
# first), on an Xvfb display when none is set.
# The fare tables the code reads as C:\PEGEND\<name>.xml are built into the folder C:/PEGEND/,
# where Mono's MONO_IOMAP=all reads that path; File.Exists, which Mono does not map for a relative
# path, looks for a file of the literal name, so a link of that name is made beside them.
cd "$(dirname "$0")/bin/Debug/net48" || exit 1
for table in C:/PEGEND/*.xml; do
    ln -sf "$table" "C:\\PEGEND\\$(basename "$table")"
done
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
    exec mono IxvoTro.V2.exe
fi
exec xvfb-run -a mono IxvoTro.V2.exe
