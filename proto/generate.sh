#!/usr/bin/env bash
# Makes the C# classes of proto/*.proto that src lacks, with protoc 3.36.2 from the NuGet package
# Google.Protobuf.Tools. Each schema's classes go to one file named below; a type that some other
# file of src already declares is left out, so the existing generated files stay as they are.
# The debugger attributes and the dead '#else' branches (GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE,
# never defined) of protoc's output are dropped to keep the files small.
set -euo pipefail
cd "$(dirname "$0")"
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
cat > "$work/tools.csproj" <<'EOF'
<Project Sdk="Microsoft.NET.Sdk">
  <PropertyGroup><TargetFramework>net10.0</TargetFramework></PropertyGroup>
  <ItemGroup><PackageReference Include="Google.Protobuf.Tools" Version="3.36.2" /></ItemGroup>
</Project>
EOF
dotnet restore "$work/tools.csproj" --packages "$work/packages" >/dev/null
case "$(uname -m)" in aarch64|arm64) arch=linux_aarch64 ;; *) arch=linux_x64 ;; esac
protoc="$work/packages/google.protobuf.tools/3.36.2/tools/$arch/protoc"
chmod +x "$protoc"
mkdir "$work/gen"
"$protoc" -I. --csharp_out="$work/gen" *.proto

python3 - "$work/gen" <<'EOF'
import glob, os, re, sys
gen = sys.argv[1]
com, uf = "../src/Com/Albetro/Cod/Protocol/", "../src/UFramework/"
# generated file -> file of src that gets the types src lacks
targets = {"Commands.cs": com + "CommandsMessages.cs", "Models.cs": com + "ModelsMessages.cs",
           "ServerCommands.cs": com + "ServerCommands.cs",
           "BuildingData.cs": uf + "BuildingDataReflection.cs",
           "WeaponAdvanceData.cs": uf + "WeaponAdvanceDataReflection.cs"}
for name in ("ArmsData", "BuildingLimit", "EnemySet", "HeroList", "PveScene", "WeaponData"):
    targets[name + ".cs"] = uf + name + "_ARRAY.cs"
def declared(path):  # messages, enums and Reflection classes; a hand-written partial part does not count
    text = open(path, encoding="utf-8-sig").read()
    found = re.findall(r"\bclass\s+(\w+)\s*:\s*pb::IMessage\b|\benum\s+(\w+)|\bclass\s+(\w+Reflection)\b", text)
    return {a or b or c for a, b, c in found}
top = re.compile(r"^  public (?:sealed partial class|enum|static partial class) (\w+)")
for path in sorted(glob.glob(os.path.join(gen, "*.cs"))):
    base = os.path.basename(path)
    target = targets.get(base, uf + base)
    if os.path.exists(target) and "proto/generate.sh" not in open(target, encoding="utf-8-sig").read():
        continue  # a schema whose classes src holds in full (Guide, FormationList, server_commands)
    folder = os.path.dirname(target)
    have = set()
    for f in glob.glob(folder + "/*.cs"):
        if os.path.abspath(f) != os.path.abspath(target):
            have |= declared(f)
    lines = open(path, encoding="utf-8").read().split("\n")
    head = lines[:lines.index(next(l for l in lines if l.startswith("namespace "))) + 1]
    blocks, pending, i = [], [], 0
    while i < len(lines):
        l = lines[i]
        m = top.match(l)
        if m:
            j = lines.index("  }", i)
            if m.group(1) not in have:
                blocks.append(pending + lines[i:j + 1])
            pending, i = [], j + 1
            continue
        pending = pending + [l] if l.startswith("  ///") or l.startswith("  [") else []
        i += 1
    if not blocks:
        continue
    out, skip = [], False
    for l in head + sum(([""] + b for b in blocks), []) + ["}", "", "#endregion Designer generated code", ""]:
        s = l.strip()
        if s in ('[global::System.Diagnostics.DebuggerNonUserCodeAttribute]',
                 '[global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]'):
            continue
        if s == "#else": skip = True; continue
        if s == "#endif": skip = False
        if not skip: out.append(l)
    out.insert(3, "//     (proto/generate.sh: only the types that src lacked)")
    with open(target, "w", encoding="utf-8", newline="\n") as f:
        f.write("\n".join(out))
    print(target, len(blocks), "types")
EOF
