<html><head><title>quest/tutorial</title></head><body><h1>quest/tutorial</h1><p><a href="uniwebview://webview?close=true">Close</a></p></body></html>
