#!/bin/bash
# Stand-in for a Study Server announcing itself: sends NAME to the discovery port of 127.0.0.1
# (Roundabout.Finder.Port in stubs/Roundabout/Finder.cs) every half second until stopped.
if [ -z "$1" ]; then echo "usage: $0 NAME" >&2; exit 2; fi
while true; do
	printf '%s' "$1" 2>/dev/null > /dev/udp/127.0.0.1/47810
	sleep 0.5
done
