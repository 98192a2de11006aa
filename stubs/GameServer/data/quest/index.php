<html><head><title>quest/index</title></head><body><h1>quest/index</h1><p><a href="uniwebview://webview?close=true">Close</a></p></body></html>
