#!/bin/sh
bin=$(pwd)/bin
export HOME=$(mktemp -d)
cp tests/*.docx "$HOME" && cd "$HOME"
pass=0 fail=0
check() {
	if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAILED: $1"; fi
}
run() { mono "$bin/WordToLatex.exe" "$@"; }

run -i sample.docx -opt "$bin/config.xml" >/dev/null
check convert 'grep -q "^\\\\section{Salt \\\\& pepper}$" sample.tex'
check bad-option 'run -x | grep -q "Bad option: -x" && run -o | grep -q "Bad option: -o"'
check missing-input 'run -i none.docx -opt "$bin/config.xml" | grep -q "Fatal error: Cannot open"'
check missing-options 'run -i sample.docx -opt none.xml | grep -q "Cannot read options"'
check install 'run -install; grep -rq "$bin/WordToLatex.exe" .mono && run -uninstall && ! grep -rq "$bin" .mono'

mono "$bin/WordToLatex.exe" -i long.docx -opt "$bin/config.xml" > long.log &
n=0
while [ ! -s long.tex ] && [ $n -lt 500 ]; do sleep 0.02; n=$((n+1)); done
kill -INT $!
wait
check interrupt 'grep -q "Process interrupted" long.log && ! grep -q "end{document}" long.tex'

rm sample.tex
xvfb-run -a sh -c 'mono "$0/WordToLatexGui.exe" & xdotool search --sync --name "Word to LaTeX" windowfocus --sync \
	type "$PWD/sample.docx"; xdotool key Return; sleep 2; kill $!' "$bin"
check window 'grep -q "end{document}" sample.tex'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
