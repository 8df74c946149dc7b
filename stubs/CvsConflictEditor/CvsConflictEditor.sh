#!/bin/sh
# A stand-in for the built-in diff, view and merge tool (CvsConflictEditor.exe in the install
# folder), the maker's separate program, which these sources do not hold; build.sh copies it to
# build/CvsConflictEditor.exe. It shows what its callers hand it in one xmessage window (Debian's
# x11-utils) and exits 0 once the user closes it: one file (Config.BuiltInViewArgs "%FILE%") as it
# is; two (BuiltInDiffArgs "%SECOND%" "%FIRST%", BuiltInMergeArgs "%MERGED%" "%THEIRS%") side by
# side, the first on the left, their differing lines marked by diff -y.
if [ $# = 1 ]; then
	xmessage -file "$1"
else
	{ echo "$1 | $2"; diff -y "$1" "$2"; } | xmessage -file -
fi
exit 0
