<html><head><title>quest/tutorial</title></head><body><h1>quest/tutorial</h1><p><a href="/quest/tutorial.php?close=true">Close</a></p></body></html>
