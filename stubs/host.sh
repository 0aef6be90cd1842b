#!/bin/sh
# Stand-in for the panel's host programs that the code starts by name: \Windows\ndcucfg.exe
# (backlight on/off, reg save) and \FFSDISK\sm.exe (the screen print). It logs its name and
# arguments to host.log in the working directory.
echo "$(date '+%F %T') $(basename "$0") $*" >> host.log
