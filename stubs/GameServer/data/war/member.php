<html><head><title>war/member</title></head><body><h1>war/member</h1><p><a href="/war/member.php?close=true">Close</a></p></body></html>
