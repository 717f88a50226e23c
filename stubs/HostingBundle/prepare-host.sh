#!/usr/bin/env bash
# Stands in for what the ASP.NET Core 8 Hosting Bundle and the IIS URL Rewrite 2.1 installers leave on a Windows host,
# so that the Web Installer finds its prerequisites installed (its own checks, unchanged):
# - a dotnet folder with the .NET 8 and ASP.NET Core 8 runtimes (from the served runtime packs for this machine's
#   architecture) and its host as `dotnet.exe`, named by HKLM\SOFTWARE\dotnet\Setup\InstalledVersions\x64\sharedhost Path;
# - HKLM\SOFTWARE\Microsoft\IIS Extensions\URL Rewrite Version (HKLM is Mono's machine registry store:
#   $MONO_REGISTRY_PATH, else /etc/mono/registry);
# - the global modules AspNetCoreModuleV2 and RewriteModule in the IIS stand-in's state ($BRIVITRO_STANDIN_DIR/iis.xml,
#   else ~/.config/BrivitroHostStandIns/iis.xml).
# The runtime packs are restored once into the NuGet packages folder; the dotnet folder is kept in
# ${XDG_CACHE_HOME:-~/.cache}/BrivitroHostStandIns/dotnet. Idempotent.
set -euo pipefail

version=8.0.31  # served for linux-x64 and linux-arm64, for both packs
case "$(uname -m)" in
  x86_64) rid=linux-x64 ;;
  aarch64|arm64) rid=linux-arm64 ;;
  *) echo "no runtime pack for $(uname -m)"; exit 1 ;;
esac
cache="${XDG_CACHE_HOME:-$HOME/.cache}/BrivitroHostStandIns"
dotnet_dir="$cache/dotnet"
registry="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software"
standin="${BRIVITRO_STANDIN_DIR:-$HOME/.config/BrivitroHostStandIns}"

if [ ! -f "$dotnet_dir/shared/Microsoft.AspNetCore.App/$version/Microsoft.AspNetCore.App.runtimeconfig.json" ]; then
  mkdir -p "$cache/packs"
  cat > "$cache/packs/packs.proj" <<EOF
<Project Sdk="Microsoft.NET.Sdk">
  <PropertyGroup><TargetFramework>net$(dotnet --version | cut -d. -f1).0</TargetFramework></PropertyGroup>
  <ItemGroup>
    <PackageDownload Include="Microsoft.NETCore.App.Runtime.$rid" Version="[$version]" />
    <PackageDownload Include="Microsoft.AspNetCore.App.Runtime.$rid" Version="[$version]" />
  </ItemGroup>
</Project>
EOF
  dotnet restore "$cache/packs/packs.proj" -nologo >/dev/null || { echo "restore of the runtime packs failed"; exit 1; }
  packages="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
  core="$packages/microsoft.netcore.app.runtime.$rid/$version/runtimes/$rid"
  asp="$packages/microsoft.aspnetcore.app.runtime.$rid/$version/runtimes/$rid"
  rm -rf "$dotnet_dir"
  mkdir -p "$dotnet_dir/host/fxr/$version" "$dotnet_dir/shared/Microsoft.NETCore.App/$version" "$dotnet_dir/shared/Microsoft.AspNetCore.App/$version"
  cp "$core/native/libhostfxr.so" "$dotnet_dir/host/fxr/$version/"
  cp "$core"/lib/net8.0/* "$core"/native/* "$dotnet_dir/shared/Microsoft.NETCore.App/$version/"
  cp "$asp"/lib/net8.0/* "$dotnet_dir/shared/Microsoft.AspNetCore.App/$version/"
  # The packs hold no dotnet host: this machine's own (it refuses to run under another name, so dotnet.exe links to it).
  cp "$(dirname "$(readlink -f "$(command -v dotnet)")")/dotnet" "$dotnet_dir/dotnet"
  ln -sf dotnet "$dotnet_dir/dotnet.exe"
  echo "{\"runtimeOptions\":{\"tfm\":\"net8.0\",\"framework\":{\"name\":\"Microsoft.NETCore.App\",\"version\":\"$version\"}}}" \
    > "$dotnet_dir/shared/Microsoft.AspNetCore.App/$version/Microsoft.AspNetCore.App.runtimeconfig.json"
fi

# Registry values as Mono keeps them: one folder per key (lower-case names), its values in values.xml.
set_value() {
  mkdir -p "$registry/$1"
  printf '<values>\n<value name="%s"\ntype="string">%s</value>\n</values>\n' "$2" "$3" > "$registry/$1/values.xml"
}
set_value "dotnet/setup/installedversions/x64/sharedhost" Path "$dotnet_dir"
set_value "microsoft/iis extensions/url rewrite" Version "7.2.1993"

# The global modules in applicationHost's system.webServer/globalModules, as the two installers register them.
mkdir -p "$standin"
python3 - "$standin/iis.xml" <<'EOF'
import os, sys, xml.etree.ElementTree as ET
path = sys.argv[1]
root = ET.parse(path).getroot() if os.path.exists(path) else ET.Element("IisState")
def child(parent, tag):
    node = parent.find(tag)
    return node if node is not None else ET.SubElement(parent, tag)
for tag in ("Sites", "Pools", "Sections"):
    child(root, tag)
section = next((s for s in root.iter("SectionState") if (s.findtext("Scope") or "") == ""
                and s.findtext("Path") == "system.webServer/globalModules"), None)
if section is None:
    section = ET.SubElement(root.find("Sections"), "SectionState")
    ET.SubElement(section, "Path").text = "system.webServer/globalModules"
    ET.SubElement(section, "Attributes")
collections = child(section, "Collections")
collection = next((c for c in collections.findall("CollectionState") if (c.findtext("Name") or "") == ""), None)
if collection is None:
    collection = ET.SubElement(collections, "CollectionState")
elements = child(collection, "Elements")
names = [a.findtext("Value") for a in elements.iter("AttributeState") if a.findtext("Name") == "name"]
for name, image in (("AspNetCoreModuleV2", r"%ProgramFiles%\IIS\Asp.Net Core Module\V2\aspnetcorev2.dll"),
                    ("RewriteModule", r"%SystemRoot%\system32\inetsrv\rewrite.dll")):
    if name not in names:
        element = ET.SubElement(elements, "ElementState")
        ET.SubElement(element, "ElementName").text = "add"
        attributes = ET.SubElement(element, "Attributes")
        for key, value in (("name", name), ("image", image)):
            attribute = ET.SubElement(attributes, "AttributeState")
            ET.SubElement(attribute, "Name").text = key
            ET.SubElement(attribute, "Value").text = value
ET.ElementTree(root).write(path, encoding="utf-8", xml_declaration=True)
EOF
echo "prepared: $dotnet_dir (.NET $version, $rid), URL Rewrite 7.2, modules in $standin/iis.xml"
