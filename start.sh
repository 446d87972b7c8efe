#!/usr/bin/env bash
# Builds the game, the player and the stand-in game server; starts the server on 127.0.0.1 in the
# background on a free port, keeping its state beside the player's data; runs the player with
# GAME_SERVER_URL pointing at it and stops the server when the player ends. Typed commands are read
# from standard input, one a line; a file of commands can be piped in. See README.md.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build player/Player.csproj -nologo -v q -clp:ErrorsOnly
dotnet build stubs/GameServer/GameServer.csproj -nologo -v q -clp:ErrorsOnly
data="${UNITY_PERSISTENT_DATA_PATH:-${XDG_DATA_HOME:-$HOME/.local/share}/windup-knight}"
mkdir -p "$data"
port=$((20000 + RANDOM % 20000))
while (: </dev/tcp/127.0.0.1/$port) 2>/dev/null; do port=$((port + 1)); done
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" "$data/server-state.bin" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until (: </dev/tcp/127.0.0.1/$port) 2>/dev/null; do kill -0 $server; sleep 0.1; done
export GAME_SERVER_URL="http://127.0.0.1:$port"
dotnet player/bin/Debug/net10.0/Player.dll
