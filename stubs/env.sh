# Sourced by test.sh and run.sh: builds the stand-ins in stubs/ and points Mono at them.
# MONO_REGISTRY_PATH is left as the caller set it.
STUBS="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
cc -shared -fPIC -o "$STUBS/msi/libmsi.so" "$STUBS/msi/msi.c"
cc -shared -fPIC -o "$STUBS/advapi32/libadvapi32.so" "$STUBS/advapi32/advapi32.c"
mcs -nologo -target:library -out:"$STUBS/ServiceProcess/System.ServiceProcess.dll" "$STUBS/ServiceProcess/ServiceController.cs"
mcs -nologo -out:"$STUBS/sc/ServiceControl.exe" "$STUBS/sc/ServiceControl.cs"
export LD_LIBRARY_PATH="$STUBS/msi:$STUBS/advapi32${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_PATH="$STUBS/ServiceProcess${MONO_PATH:+:$MONO_PATH}"
export PATH="$STUBS/sc:$PATH"
export MONO_IOMAP=all
