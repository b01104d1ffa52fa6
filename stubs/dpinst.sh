#!/bin/sh
# Stand-in for FTDI's DPInst (dpinst-amd64.exe, dpinst-x86.exe), which can't be had here.
# Like DPInst it installs the driver packages that lie beside it: each *.inf in its own folder
# goes with the amd64 folder into a new folder of the driver store. Under Mono the System
# folder is "", so that store is 'DriverStore\FileRepository' in the working directory.
# It exits with the number of packages installed, the low byte of DPInst's code.
here=$(dirname "$0")
store='DriverStore\FileRepository'
mkdir -p "$store"
count=0
for inf in "$here"/*.inf
do
    [ -f "$inf" ] || continue
    dest=$(mktemp -d "$store/$(basename "$inf")_amd64_XXXXXXXX") &&
        cp "$inf" "$dest" && cp -R "$here/amd64" "$dest" && count=$((count + 1))
done
exit $count
