<html><head><title>strife/member</title></head><body><h1>strife/member</h1><p><a href="/strife/member.php?close=true">Close</a></p></body></html>
