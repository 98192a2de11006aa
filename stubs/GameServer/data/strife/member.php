<html><head><title>strife/member</title></head><body><h1>strife/member</h1><p><a href="uniwebview://webview?close=true">Close</a></p></body></html>
