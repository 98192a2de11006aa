<html><head><title>war/member</title></head><body><h1>war/member</h1><p><a href="uniwebview://webview?close=true">Close</a></p></body></html>
